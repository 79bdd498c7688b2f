// Does the host's part: loads the plug-in as BepInEx does, prints the items it registered, then plays
// the game's part with the monsters that the plug-in names and prints their drops.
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

var monsters = new[]
{
    "Greyling", "Greydwarf", "Greydwarf_Elite", "Greydwarf_Shaman", "Troll", "Skeleton_Poison", "Ghost", "Wraith",
    "Draugr", "Draugr_Elite", "StoneGolem", "Fenring", "Goblin", "GoblinBrute", "Serpent"
};
Game.LoadPrefabs(monsters);
foreach (var monster in monsters)
{
    foreach (var drop in PrefabManager.Instance.GetPrefab(monster).GetComponent<CharacterDrop>().m_drops)
    {
        Console.WriteLine($"{monster} drops {drop.m_prefab.name} {drop.m_amountMin}-{drop.m_amountMax}, chance {drop.m_chance}");
    }
}
