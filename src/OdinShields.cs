/*
 * Registers a plugin that adds a set of shields and a crafting material called Everune to the
 * game, and makes that material drop from many vanilla creatures. Awake applies any Harmony
 * patches in this assembly and subscribes OS_NewDrops to Jotunn's vanilla-prefabs event. It then
 * loads an asset bundle embedded in the assembly and registers every item from it. OS_AddItems
 * wraps each bundle prefab in a CustomItem with its recipe, hands it to ItemManager, then loads
 * localization JSON from the same bundle before unloading it. OS_NewDrops runs later, once the
 * game's prefabs exist. It appends an Everune entry to each listed creature's drop table, then
 * unsubscribes itself. The shared static bundle field fixes the call order: load, add items, add
 * locales, unload.
 */
using BepInEx;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Managers;
using Jotunn.Utils;
using UnityEngine;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using HarmonyLib;
using Jotunn;

namespace OdinShields
{
    /// <summary>
    /// BepInDependency makes BepInEx load Jotunn before this plugin. NetworkCompatibility with
    /// EveryoneMustHaveMod and Minor strictness makes Jotunn reject peers that lack the mod or
    /// whose version differs in its first two parts.
    /// </summary>
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Minor)]
    
    internal class OdinShields : BaseUnityPlugin
    {
        /// <summary>
        /// Identity BepInEx uses for this plugin and Jotunn uses in its compatibility check;
        /// changing it makes the plugin look like a different mod to both.
        /// </summary>
        public const string PluginGUID = "com.galtedex.OdinShields";
        public const string PluginName = "OdinShields";
        /// <summary>
        /// Under Minor strictness, going from 0.0.1 to 0.0.2 keeps peers compatible, but 0.1.0 does
        /// not.
        /// </summary>
        public const string PluginVersion = "0.0.1";
        
        /// <summary>
        /// Set in OS_LoadAssets and read by OS_AddItems and OS_AddLocales. It is unloaded at the
        /// end of OS_AddItems, so nothing may load from it after that point.
        /// </summary>
        public static AssetBundle OdinShieldsBundle;
        /// <summary>
        /// Runs when the class is first used and fetches Jotunn's localization object for this mod.
        /// The instance field below holds a reference to the same object, so JSON added through
        /// OS_Localization goes into this shared one.
        /// </summary>
        public static CustomLocalization Localization = LocalizationManager.Instance.GetLocalization();
        public CustomLocalization OS_Localization = Localization;
        
        //Defining components
        //Prefab
        public GameObject rae_BaldurShield_lvl1_prefab;
        public GameObject rae_BaldurShield_lvl2_prefab;
        public GameObject rae_FenrirShield_lvl1_prefab;
        public GameObject rae_FenrirShield_lvl2_prefab;
        public GameObject rae_WidarShield_lvl1_prefab;
        public GameObject rae_WidarShield_lvl2_prefab;
        public GameObject rae_ThrymShield_lvl1_prefab;
        public GameObject rae_ThrymShield_lvl2_prefab;
        public GameObject rae_RanShield_lvl1_prefab;
        
        //CustomItem
        public CustomItem rae_BaldurShield_lvl1;
        public CustomItem rae_BaldurShield_lvl2;
        public CustomItem rae_FenrirShield_lvl1;
        public CustomItem rae_FenrirShield_lvl2;
        public CustomItem rae_WidarShield_lvl1;
        public CustomItem rae_WidarShield_lvl2;
        public CustomItem rae_ThrymShield_lvl1;
        public CustomItem rae_ThrymShield_lvl2;
        public CustomItem rae_RanShield_lvl1;

        /// <summary>
        /// Creature prefabs filled in OS_NewDrops by vanilla prefab name; they stay null until the
        /// vanilla-prefabs event has fired.
        /// </summary>
        private GameObject GreylingFab;
        public GameObject GreydwarfFab;
        private GameObject SkeletonFab;
        public GameObject EliteGreydwarfFab;
        private GameObject ShamanGreydwarfFab;
        private GameObject TrollFab;
        private GameObject SkeletonPoisonFab;
        private GameObject GhostFab;
        private GameObject WraithFab;
        private GameObject DraugrFab;
        private GameObject DraugrEliteFab;
        private GameObject StoneGolemFab;
        private GameObject FenringFab;
        private GameObject GoblinFab;
        private GameObject GoblinBruteFab;
        private GameObject SerpentFab;
        /// <summary>
        /// Bundle prefab for the material; the CustomItem below wraps it and is registered before
        /// any shield.
        /// </summary>
        public GameObject rae_Everune_prefab;
        public CustomItem rae_Everune;

        
        /// <summary>
        /// Unity calls this once at startup. OS_LoadAssets must come before OS_AddItems because
        /// OS_AddItems reads the bundle it stores. OS_NewDrops is only subscribed here, because the
        /// creature prefabs it edits do not exist yet.
        /// </summary>
        public void Awake()
        {
            Harmony harmony = new Harmony("com.galtedex");
            // Scans this assembly for Harmony patch classes and applies all of them under the id
            // given above.
            harmony.PatchAll(Assembly.GetExecutingAssembly());
            // The handler removes itself at its end, so the drop entries are added one time per
            // run.
            PrefabManager.OnVanillaPrefabsAvailable += OS_NewDrops;
            OS_LoadAssets();
            OS_AddItems();
            Jotunn.Logger.LogInfo("OdinShields Loaded Succesfully!");
        }
        
        public void OS_LoadAssets()
        {
            // Reads the bundle named "odinshields" from this assembly's embedded resources.
            OdinShieldsBundle = AssetUtils.LoadAssetBundleFromResources("odinshields", typeof(OdinShields).Assembly);
            Jotunn.Logger.LogInfo("Assets loaded succesfully!");
        }
        
        /// <summary>
        /// Edits vanilla prefabs directly, so every creature spawned afterward carries the extra
        /// drop. Each entry gives m_chance as a per-kill fraction and m_amountMin..m_amountMax as
        /// the count. For example, 0.05f is a 5% chance of one Everune from a Greyling.
        /// </summary>
        public void OS_NewDrops()
        {
            Jotunn.Logger.LogInfo("Configuring Everune drop...");
            // Lookups use exact prefab names. The results are dereferenced below without checks,
            // so each name must exist in the game's prefab set.
            GreylingFab = PrefabManager.Instance.GetPrefab("Greyling");
            GreydwarfFab = PrefabManager.Instance.GetPrefab("Greydwarf");
            EliteGreydwarfFab = PrefabManager.Instance.GetPrefab("Greydwarf_Elite");
            ShamanGreydwarfFab = PrefabManager.Instance.GetPrefab("Greydwarf_Shaman");
            TrollFab = PrefabManager.Instance.GetPrefab("Troll");
            SkeletonPoisonFab = PrefabManager.Instance.GetPrefab("Skeleton_Poison");
            GhostFab = PrefabManager.Instance.GetPrefab("Ghost");
            WraithFab = PrefabManager.Instance.GetPrefab("Wraith");
            DraugrFab = PrefabManager.Instance.GetPrefab("Draugr");
            DraugrEliteFab = PrefabManager.Instance.GetPrefab("Draugr_Elite");
            StoneGolemFab = PrefabManager.Instance.GetPrefab("StoneGolem");
            FenringFab = PrefabManager.Instance.GetPrefab("Fenring");
            GoblinFab = PrefabManager.Instance.GetPrefab("Goblin");
            GoblinBruteFab = PrefabManager.Instance.GetPrefab("GoblinBrute");
            SerpentFab = PrefabManager.Instance.GetPrefab("Serpent");
            
            // This local GameObject hides the CustomItem field of the same name inside this
            // method. It is found by the same name the bundle asset is registered under in
            // OS_AddItems.
            GameObject rae_Everune = PrefabManager.Instance.GetPrefab("rae_Everune");
            
            // Entries are appended to the existing list, so the creature's vanilla drops stay as
            // they were.
            GreylingFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 1,
                    m_chance = 0.05f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            GreydwarfFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 1,
                    m_chance = 0.05f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            // Elite and shaman greydwarfs use 15% and up to 3, against 5% and exactly 1 for plain
            // greydwarfs and greylings.
            EliteGreydwarfFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 3,
                    m_chance = 0.15f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            ShamanGreydwarfFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 3,
                    m_chance = 0.15f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            // Troll: 20% chance of 1 to 4.
            TrollFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 4,
                    m_chance = 0.2f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            SkeletonPoisonFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 2,
                    m_chance = 0.35f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            // Ghost and Wraith share the same entry: 65% chance of 1 to 2.
            GhostFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 2,
                    m_chance = 0.65f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            WraithFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 2,
                    m_chance = 0.65f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            // Plain Draugr: 15% chance of exactly 1. The elite below raises this to 35% and up to
            // 3.
            DraugrFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 1,
                    m_chance = 0.15f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            DraugrEliteFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 3,
                    m_chance = 0.35f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            // Min and max are both 3, so a successful 85% roll always gives exactly three.
            StoneGolemFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 3,
                    m_amountMax = 3,
                    m_chance = 0.85f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            // Fenring has the highest chance in this list, at 95% for 1 to 4.
            FenringFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 4,
                    m_chance = 0.95f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            GoblinFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 3,
                    m_chance = 0.2f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            GoblinBruteFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 4,
                    m_chance = 0.85f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );
            
            // Serpent allows the largest count here, up to 6 at 85%.
            SerpentFab.GetComponent<CharacterDrop>().m_drops.Add(
                new CharacterDrop.Drop
                {
                    m_prefab = rae_Everune,
                    m_amountMin = 1,
                    m_amountMax = 6,
                    m_chance = 0.85f,
                    m_levelMultiplier = true,
                    m_onePerPlayer = false
                }
            );

            // Removes the handler after the work is done. Running it again on a later event would
            // append a second set of identical entries, raising every creature's drop rate.
            PrefabManager.OnVanillaPrefabsAvailable -= OS_NewDrops;
        }

        /// <summary>
        /// Each block follows the same steps: load a prefab from the bundle by asset name, wrap it
        /// in a CustomItem with an ItemConfig recipe, and register it with ItemManager. The "$"
        /// Name and Description values are localization tokens, resolved through the JSON that
        /// OS_AddLocales loads at the end.
        /// </summary>
        private void OS_AddItems()
        {
            Jotunn.Logger.LogInfo("Configuring shields...");
            var itemManager = ItemManager.Instance;

            Jotunn.Logger.LogInfo("Everune √");
            rae_Everune_prefab = OdinShieldsBundle.LoadAsset<GameObject>("rae_Everune");
            // The true argument asks Jotunn to resolve mock references in the prefab against
            // vanilla assets. Name and Description use the same token here.
            rae_Everune = new CustomItem(rae_Everune_prefab, true,
                new ItemConfig()
                {
                    Name = "$rae_Everune",
                    Description = "$rae_Everune",
                    Enabled = true,
                    Amount = 1,
                    MinStationLevel = 10,
                    CraftingStation = "None",
                    Requirements = new[]
                    {
                        new RequirementConfig("Flametal", 1, 5)
                    }
                }
            );
            itemManager.AddItem(rae_Everune);
            
            Jotunn.Logger.LogInfo("Bronze Baldur Rage √");
            rae_BaldurShield_lvl1_prefab = OdinShieldsBundle.LoadAsset<GameObject>("rae_BaldurShield_lvl1");
            // All four bronze shields share one recipe: 20 Bronze, 15 FineWood, 20 Resin and 2
            // Everune to craft. Upgrades take 5, 4, 10 and 2 per level.
            rae_BaldurShield_lvl1 = new CustomItem(rae_BaldurShield_lvl1_prefab, true,
                new ItemConfig()
                {
                    Name = "$rae_BaldurShield_lvl1",
                    Description = "$rae_BaldurShield_lvl1_desc",
                    Enabled = true,
                    Amount = 1,
                    CraftingStation = "piece_workbench",
                    Requirements = new[]
                    {
                        new RequirementConfig("Bronze", 20, 5),
                        new RequirementConfig("FineWood", 15, 4),
                        new RequirementConfig("Resin", 20, 10),
                        new RequirementConfig("rae_Everune", 2, 2)
                    }
                }
            );
            itemManager.AddItem(rae_BaldurShield_lvl1);
            
            Jotunn.Logger.LogInfo("Silver Baldur Madness √");
            rae_BaldurShield_lvl2_prefab = OdinShieldsBundle.LoadAsset<GameObject>("rae_BaldurShield_lvl2");
            // The silver shields share Silver, ElderBark and 15 Everune, plus one ingredient that
            // differs per shield. Baldur's version asks more: 25 Silver and 22 ElderBark, against
            // 20 and 12 for the others.
            rae_BaldurShield_lvl2 = new CustomItem(rae_BaldurShield_lvl2_prefab, true,
                new ItemConfig()
                {
                    Name = "$rae_BaldurShield_lvl2",
                    Description = "$rae_BaldurShield_lvl2_desc",
                    Enabled = true,
                    Amount = 1,
                    CraftingStation = "piece_workbench",
                    Requirements = new[]
                    {
                        new RequirementConfig("Silver", 25, 5),
                        new RequirementConfig("ElderBark", 22, 4),
                        new RequirementConfig("SurtlingCore", 15, 4),
                        new RequirementConfig("rae_Everune", 15, 4)
                    }
                }
            );
            itemManager.AddItem(rae_BaldurShield_lvl2);
            
            Jotunn.Logger.LogInfo("Bronze Fenrir Howl √");
            rae_FenrirShield_lvl1_prefab = OdinShieldsBundle.LoadAsset<GameObject>("rae_FenrirShield_lvl1");
            rae_FenrirShield_lvl1 = new CustomItem(rae_FenrirShield_lvl1_prefab, true,
                new ItemConfig()
                {
                    Name = "$rae_FenrirShield_lvl1",
                    Description = "$rae_FenrirShield_lvl1_desc",
                    Enabled = true,
                    Amount = 1,
                    CraftingStation = "piece_workbench",
                    Requirements = new[]
                    {
                        new RequirementConfig("Bronze", 20, 5),
                        new RequirementConfig("FineWood", 15, 4),
                        new RequirementConfig("Resin", 20, 10),
                        new RequirementConfig("rae_Everune", 2, 2)
                    }
                }
            );
            itemManager.AddItem(rae_FenrirShield_lvl1);
            
            Jotunn.Logger.LogInfo("Silver Fenrir Breath √");
            rae_FenrirShield_lvl2_prefab = OdinShieldsBundle.LoadAsset<GameObject>("rae_FenrirShield_lvl2");
            // Fenrir's silver tier differs from Widar's and Thrym's only in its third ingredient:
            // FreezeGland here, Guck and Bloodbag for the other two.
            rae_FenrirShield_lvl2 = new CustomItem(rae_FenrirShield_lvl2_prefab, true,
                new ItemConfig()
                {
                    Name = "$rae_FenrirShield_lvl2",
                    Description = "$rae_FenrirShield_lvl2_desc",
                    Enabled = true,
                    Amount = 1,
                    CraftingStation = "piece_workbench",
                    Requirements = new[]
                    {
                        new RequirementConfig("Silver", 20, 5),
                        new RequirementConfig("ElderBark", 12, 4),
                        new RequirementConfig("FreezeGland", 10, 4),
                        new RequirementConfig("rae_Everune", 15, 4)
                    }
                }
            );
            itemManager.AddItem(rae_FenrirShield_lvl2);
            
            Jotunn.Logger.LogInfo("Bronze Widar Skin √");
            rae_WidarShield_lvl1_prefab = OdinShieldsBundle.LoadAsset<GameObject>("rae_WidarShield_lvl1");
            rae_WidarShield_lvl1 = new CustomItem(rae_WidarShield_lvl1_prefab, true,
                new ItemConfig()
                {
                    Name = "$rae_WidarShield_lvl1",
                    Description = "$rae_WidarShield_lvl1_desc",
                    Enabled = true,
                    Amount = 1,
                    CraftingStation = "piece_workbench",
                    Requirements = new[]
                    {
                        new RequirementConfig("Bronze", 20, 5),
                        new RequirementConfig("FineWood", 15, 4),
                        new RequirementConfig("Resin", 20, 10),
                        new RequirementConfig("rae_Everune", 2, 2)
                    }
                }
            );
            itemManager.AddItem(rae_WidarShield_lvl1);
            
            Jotunn.Logger.LogInfo("Silver Widar Veins √");
            rae_WidarShield_lvl2_prefab = OdinShieldsBundle.LoadAsset<GameObject>("rae_WidarShield_lvl2");
            rae_WidarShield_lvl2 = new CustomItem(rae_WidarShield_lvl2_prefab, true,
                new ItemConfig()
                {
                    Name = "$rae_WidarShield_lvl2",
                    Description = "$rae_WidarShield_lvl2_desc",
                    Enabled = true,
                    Amount = 1,
                    CraftingStation = "piece_workbench",
                    Requirements = new[]
                    {
                        new RequirementConfig("Silver", 20, 5),
                        new RequirementConfig("ElderBark", 12, 4),
                        new RequirementConfig("Guck", 10, 4),
                        new RequirementConfig("rae_Everune", 15, 4)
                    }
                }
            );
            itemManager.AddItem(rae_WidarShield_lvl2);
            
            Jotunn.Logger.LogInfo("Bronze Thrym Dust √");
            rae_ThrymShield_lvl1_prefab = OdinShieldsBundle.LoadAsset<GameObject>("rae_ThrymShield_lvl1");
            rae_ThrymShield_lvl1 = new CustomItem(rae_ThrymShield_lvl1_prefab, true,
                new ItemConfig()
                {
                    Name = "$rae_ThrymShield_lvl1",
                    Description = "$rae_ThrymShield_lvl1_desc",
                    Enabled = true,
                    Amount = 1,
                    CraftingStation = "piece_workbench",
                    Requirements = new[]
                    {
                        new RequirementConfig("Bronze", 20, 5),
                        new RequirementConfig("FineWood", 15, 4),
                        new RequirementConfig("Resin", 20, 10),
                        new RequirementConfig("rae_Everune", 2, 2)
                    }
                }
            );
            itemManager.AddItem(rae_ThrymShield_lvl1);
            
            Jotunn.Logger.LogInfo("Silver Thrym Soul √");
            rae_ThrymShield_lvl2_prefab = OdinShieldsBundle.LoadAsset<GameObject>("rae_ThrymShield_lvl2");
            rae_ThrymShield_lvl2 = new CustomItem(rae_ThrymShield_lvl2_prefab, true,
                new ItemConfig()
                {
                    Name = "$rae_ThrymShield_lvl2",
                    Description = "$rae_ThrymShield_lvl2_desc",
                    Enabled = true,
                    Amount = 1,
                    CraftingStation = "piece_workbench",
                    Requirements = new[]
                    {
                        new RequirementConfig("Silver", 20, 5),
                        new RequirementConfig("ElderBark", 12, 4),
                        new RequirementConfig("Bloodbag", 20, 4),
                        new RequirementConfig("rae_Everune", 15, 4)
                    }
                }
            );
            itemManager.AddItem(rae_ThrymShield_lvl2);
            
            
            Jotunn.Logger.LogInfo("Serpent Ran Support √");
            rae_RanShield_lvl1_prefab = OdinShieldsBundle.LoadAsset<GameObject>("rae_RanShield_lvl1");
            // Uses Iron instead of Bronze or Silver. It takes 6 SerpentScale to craft but only 1
            // per upgrade level.
            rae_RanShield_lvl1 = new CustomItem(rae_RanShield_lvl1_prefab, true,
                new ItemConfig()
                {
                    Name = "$rae_RanShield_lvl1",
                    Description = "$rae_RanShield_lvl1_desc",
                    Enabled = true,
                    Amount = 1,
                    CraftingStation = "piece_workbench",
                    Requirements = new[]
                    {
                        new RequirementConfig("Iron", 20, 5),
                        new RequirementConfig("ElderBark", 12, 4),
                        new RequirementConfig("SerpentScale", 6, 1),
                        new RequirementConfig("rae_Everune", 15, 4)
                    }
                }
            );
            itemManager.AddItem(rae_RanShield_lvl1);
            
            Jotunn.Logger.LogInfo("All Shields loaded!");
            
            // Must run before the Unload below, because it reads TextAssets from the same bundle.
            OS_AddLocales();
            
            // With false, Unity releases the bundle but keeps assets already loaded from it alive.
            // The prefabs just registered stay valid, while further loads from OdinShieldsBundle
            // no longer work.
            OdinShieldsBundle.Unload(false);
        }
        
        /// <summary>
        /// Loads every TextAsset in the bundle and treats each one as a localization JSON. The
        /// asset name, minus any ".json", is passed as the language, so an asset named
        /// "English.json" adds its text under "English". Any other text asset placed in the bundle
        /// would be fed to AddJsonFile in the same way.
        /// </summary>
        public void OS_AddLocales()
        {
            var jsonFiles = OdinShieldsBundle.LoadAllAssets<TextAsset>();
            foreach (var file in jsonFiles)
            {
                var name = file.name.Replace(".json", "");
                // TextAsset.ToString returns the asset's text, which is the JSON content handed to
                // Jotunn.
                OS_Localization.AddJsonFile(name, file.ToString());
            }
            
            Jotunn.Logger.LogInfo("Localization loaded succesfully!");

        }
    }
}
