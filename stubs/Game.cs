// Stand-in for the game's own code, which can't be had here: the CharacterDrop component, and the
// loading of the game's prefabs.
using Jotunn.Managers;
using UnityEngine;

public class CharacterDrop : MonoBehaviour
{
    public List<Drop> m_drops = new List<Drop>();

    public class Drop
    {
        public GameObject m_prefab;
        public int m_amountMin;
        public int m_amountMax;
        public float m_chance;
        public bool m_levelMultiplier;
        public bool m_onePerPlayer;
    }
}

public static class Game
{
    /// <summary>
    /// Makes a prefab with a CharacterDrop for each name that PrefabManager does not hold yet, hands it
    /// to PrefabManager, then raises OnVanillaPrefabsAvailable, as the game and Jotunn do once the
    /// game's prefabs are loaded.
    /// </summary>
    public static void LoadPrefabs(params string[] names)
    {
        foreach (var name in names.Where(name => PrefabManager.Instance.GetPrefab(name) == null))
        {
            var prefab = new GameObject(name);
            prefab.AddComponent(typeof(CharacterDrop));
            PrefabManager.Instance.AddPrefab(prefab);
        }
        PrefabManager.InvokeOnVanillaPrefabsAvailable();
    }
}
