// Does the host's part: loads the plug-in as BepInEx does and prints the items it registered.
using System.Reflection;
using BepInEx.Bootstrap;
using Jotunn.Managers;

Chainloader.LoadPlugins(Assembly.Load("OdinShields"));

var localization = LocalizationManager.Instance.GetLocalization();
foreach (var item in ItemManager.Instance.Items)
{
    var config = item.ItemConfig;
    Console.WriteLine($"{item.ItemPrefab.name}: {localization.Translate("English", config.Name)}"
        + $" ({localization.Translate("English", config.Description)})");
    Console.WriteLine($"  at {config.CraftingStation} level {config.MinStationLevel}: "
        + string.Join(", ", config.Requirements.Select(r => $"{r.Item} {r.Amount} (+{r.AmountPerLevel} a level)")));
}
