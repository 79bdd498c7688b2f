/*
 * Checks what loading the OdinShields plug-in registers: ten items with their prefabs and recipes,
 * their English names and descriptions from its bundle, and an Everune drop on each monster once
 * the game's prefabs are loaded. Every test reads the same ItemManager, LocalizationManager and
 * PrefabManager singletons, filled by one load in the static constructor. The drop test loads the
 * monster prefabs twice to check that the second OnVanillaPrefabsAvailable adds nothing.
 */
using System.Reflection;
using BepInEx.Bootstrap;
using Jotunn.Managers;
using Xunit;

namespace OdinShields.Tests
{
    /// <summary>
    /// Loads the plug-in once, through the BepInEx stand-in, as the mod loader does; the managers
    /// it registers with are the host's, shared by every test here.
    /// </summary>
    public class OdinShieldsTests
    {
        /// <summary>
        /// A static constructor runs once, before the class is first used, so the shared managers
        /// hold the registrations of a single load for every test.
        /// </summary>
        static OdinShieldsTests()
        {
            Chainloader.LoadPlugins(Assembly.Load("OdinShields"));
        }

        [Fact]
        public void LoadingRegistersTheEveruneBeforeTheNineShieldsWithTheirPrefabsAndRecipes()
        {
            // Each expected string has the form "station level: item amount+perLevel", built the
            // same way at the assertion below; for example, "Bronze 20+5" means Amount 20 and
            // AmountPerLevel 5. The four level-one Baldur, Fenrir, Widar and Thrym shields share
            // this recipe.
            var bronze = "piece_workbench 1: Bronze 20+5, FineWood 15+4, Resin 20+10, rae_Everune 2+2";
            var expected = new Dictionary<string, string>
            {
                ["rae_Everune"] = "None 10: Flametal 1+5",
                ["rae_BaldurShield_lvl1"] = bronze,
                ["rae_BaldurShield_lvl2"] = "piece_workbench 1: Silver 25+5, ElderBark 22+4, SurtlingCore 15+4, rae_Everune 15+4",
                ["rae_FenrirShield_lvl1"] = bronze,
                ["rae_FenrirShield_lvl2"] = "piece_workbench 1: Silver 20+5, ElderBark 12+4, FreezeGland 10+4, rae_Everune 15+4",
                ["rae_WidarShield_lvl1"] = bronze,
                ["rae_WidarShield_lvl2"] = "piece_workbench 1: Silver 20+5, ElderBark 12+4, Guck 10+4, rae_Everune 15+4",
                ["rae_ThrymShield_lvl1"] = bronze,
                ["rae_ThrymShield_lvl2"] = "piece_workbench 1: Silver 20+5, ElderBark 12+4, Bloodbag 20+4, rae_Everune 15+4",
                ["rae_RanShield_lvl1"] = "piece_workbench 1: Iron 20+5, ElderBark 12+4, SerpentScale 6+1, rae_Everune 15+4"
            };

            var items = ItemManager.Instance.Items;
            // The comparison is ordered, so it relies on the keys coming out in the order they are
            // written, with the Everune first.
            Assert.Equal(expected.Keys, items.Select(item => item.ItemPrefab.name));
            foreach (var item in items)
            {
                var config = item.ItemConfig;
                // Assert.Same checks that the very prefab object was registered, so a lookup by
                // name finds it.
                Assert.Same(item.ItemPrefab, PrefabManager.Instance.GetPrefab(item.ItemPrefab.name));
                Assert.Equal(expected[item.ItemPrefab.name], $"{config.CraftingStation} {config.MinStationLevel}: "
                    + string.Join(", ", config.Requirements.Select(r => $"{r.Item} {r.Amount}+{r.AmountPerLevel}")));
            }
        }

        [Fact]
        public void TheNamesAndDescriptionsOfAllTenItemsReadInEnglishFromTheBundle()
        {
            var localization = LocalizationManager.Instance.GetLocalization();
            var configs = ItemManager.Instance.Items.Select(item => item.ItemConfig).ToList();

            // Translate strips the leading $ and looks the rest up in the English JSON; a token
            // with no English text comes back unchanged, so an untranslated name would fail here
            // with its $token.
            Assert.Equal(new[]
            {
                "Everune", "Bronze Baldur Rage", "Silver Baldur Madness", "Bronze Fenrir Howl", "Silver Fenrir Breath",
                "Bronze Widar Skin", "Silver Widar Veins", "Bronze Thrym Dust", "Silver Thrym Soul", "Serpent Ran Support"
            }, configs.Select(config => localization.Translate("English", config.Name)));
            // Descriptions are not compared, only required to be translated, since an untranslated
            // token keeps its $.
            Assert.All(configs, config =>
                Assert.DoesNotContain("$", localization.Translate("English", config.Description)));
        }

        [Fact]
        public void OnceTheGamesPrefabsAreLoadedEachMonsterDropsTheEveruneOnce()
        {
            var expected = new Dictionary<string, (int, int, float)>
            {
                // The tuples are (min, max, chance); for example, StoneGolem always drops exactly
                // 3, with chance 0.85.
                ["Greyling"] = (1, 1, 0.05f), ["Greydwarf"] = (1, 1, 0.05f), ["Greydwarf_Elite"] = (1, 3, 0.15f),
                ["Greydwarf_Shaman"] = (1, 3, 0.15f), ["Troll"] = (1, 4, 0.2f), ["Skeleton_Poison"] = (1, 2, 0.35f),
                ["Ghost"] = (1, 2, 0.65f), ["Wraith"] = (1, 2, 0.65f), ["Draugr"] = (1, 1, 0.15f),
                ["Draugr_Elite"] = (1, 3, 0.35f), ["StoneGolem"] = (3, 3, 0.85f), ["Fenring"] = (1, 4, 0.95f),
                ["Goblin"] = (1, 3, 0.2f), ["GoblinBrute"] = (1, 4, 0.85f), ["Serpent"] = (1, 6, 0.85f)
            };

            // The first call makes each monster prefab with an empty drop list; the second makes
            // none, since GetPrefab now finds every name, but it still raises the event.
            Game.LoadPrefabs(expected.Keys.ToArray());
            // Raised a second time, OnVanillaPrefabsAvailable must add no drop.
            Game.LoadPrefabs(expected.Keys.ToArray());

            var everune = PrefabManager.Instance.GetPrefab("rae_Everune");
            Assert.NotNull(everune);
            foreach (var monster in expected)
            {
                // Assert.Single fails on zero drops as well as on two, so it catches a missing
                // drop and a drop that was added twice.
                var drop = Assert.Single(PrefabManager.Instance.GetPrefab(monster.Key).GetComponent<CharacterDrop>().m_drops);
                Assert.Same(everune, drop.m_prefab);
                Assert.Equal(monster.Value, (drop.m_amountMin, drop.m_amountMax, drop.m_chance));
                Assert.True(drop.m_levelMultiplier);
                Assert.False(drop.m_onePerPlayer);
            }
        }
    }
}
