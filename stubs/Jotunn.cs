// Stand-in for the Jotunn modding library, which can't be had here: only the members that the
// plug-in, the other stand-ins, the example and the tests call.
using System.Reflection;
using System.Text.Json;
using Jotunn.Configs;
using Jotunn.Entities;
using UnityEngine;

namespace Jotunn
{
    public static class Main
    {
        public const string ModGuid = "com.jotunn.jotunn";
    }

    public static class Logger
    {
        public static void LogInfo(object data)
        {
            Console.WriteLine($"[Info] {data}");
        }
    }
}

namespace Jotunn.Utils
{
    public enum CompatibilityLevel
    {
        EveryoneMustHaveMod
    }

    public enum VersionStrictness
    {
        Minor
    }

    /// <summary>
    /// Only declared: its check runs in the handshake with a game server, which is not rebuilt.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NetworkCompatibility : Attribute
    {
        public NetworkCompatibility(CompatibilityLevel level, VersionStrictness versionStrictness)
        {
        }
    }

    public static class AssetUtils
    {
        /// <summary>
        /// Opens the assembly's manifest resource whose name ends with the given name.
        /// </summary>
        public static AssetBundle LoadAssetBundleFromResources(string bundleName, Assembly resourceAssembly)
        {
            var resource = resourceAssembly.GetManifestResourceNames().First(name => name.EndsWith(bundleName));
            return new AssetBundle(resourceAssembly.GetManifestResourceStream(resource));
        }
    }
}

namespace Jotunn.Configs
{
    public class RequirementConfig
    {
        public RequirementConfig(string item, int amount, int amountPerLevel)
        {
            Item = item;
            Amount = amount;
            AmountPerLevel = amountPerLevel;
        }

        public string Item { get; }
        public int Amount { get; }
        public int AmountPerLevel { get; }
    }

    public class ItemConfig
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public int Amount { get; set; }
        public int MinStationLevel { get; set; } = 1;
        public string CraftingStation { get; set; }
        public RequirementConfig[] Requirements { get; set; }
    }
}

namespace Jotunn.Entities
{
    public class CustomItem
    {
        /// <summary>
        /// fixReference asks the game to swap placeholder references for its own prefabs; the game is
        /// not rebuilt, so nothing is swapped.
        /// </summary>
        public CustomItem(GameObject itemPrefab, bool fixReference, ItemConfig itemConfig)
        {
            ItemPrefab = itemPrefab;
            ItemConfig = itemConfig;
        }

        public GameObject ItemPrefab { get; }
        public ItemConfig ItemConfig { get; }
    }

    public class CustomLocalization
    {
        private readonly Dictionary<string, Dictionary<string, string>> translations =
            new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Keeps the JSON object of token to text under the language.
        /// </summary>
        public void AddJsonFile(string language, string fileContent)
        {
            translations[language] = JsonSerializer.Deserialize<Dictionary<string, string>>(fileContent);
        }

        /// <summary>
        /// Turns "$token" into its text in the language; a token without one stays as it is.
        /// </summary>
        public string Translate(string language, string token)
        {
            return translations.TryGetValue(language, out var texts) && texts.TryGetValue(token.TrimStart('$'), out var text)
                ? text
                : token;
        }
    }
}

namespace Jotunn.Managers
{
    public class LocalizationManager
    {
        public static LocalizationManager Instance { get; } = new LocalizationManager();

        private readonly CustomLocalization localization = new CustomLocalization();

        /// <summary>
        /// Gives the plug-in's localization, the same object each time.
        /// </summary>
        public CustomLocalization GetLocalization()
        {
            return localization;
        }
    }

    public class PrefabManager
    {
        public static PrefabManager Instance { get; } = new PrefabManager();

        /// <summary>
        /// Raised once the game's prefabs are loaded.
        /// </summary>
        public static event Action OnVanillaPrefabsAvailable;

        private readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// Gives null for an unknown name.
        /// </summary>
        public GameObject GetPrefab(string name)
        {
            return prefabs.TryGetValue(name, out var prefab) ? prefab : null;
        }

        internal void AddPrefab(GameObject prefab)
        {
            prefabs[prefab.name] = prefab;
        }

        internal static void InvokeOnVanillaPrefabsAvailable()
        {
            OnVanillaPrefabsAvailable?.Invoke();
        }
    }

    public class ItemManager
    {
        public static ItemManager Instance { get; } = new ItemManager();

        public List<CustomItem> Items { get; } = new List<CustomItem>();

        /// <summary>
        /// Keeps the item and registers its prefab, so that PrefabManager.GetPrefab finds it by name.
        /// </summary>
        public void AddItem(CustomItem customItem)
        {
            Items.Add(customItem);
            PrefabManager.Instance.AddPrefab(customItem.ItemPrefab);
        }
    }
}
