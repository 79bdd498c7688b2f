// Stand-in for the BepInEx mod loader, which can't be had here: only the members that the plug-in,
// the example and the tests call.
using System.Reflection;
using UnityEngine;

namespace BepInEx
{
    public abstract class BaseUnityPlugin : MonoBehaviour
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
            this.Version = Version;
        }

        public string GUID { get; }
        public string Name { get; }
        public string Version { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        public BepInDependency(string DependencyGUID)
        {
        }
    }
}

namespace BepInEx.Bootstrap
{
    public static class Chainloader
    {
        /// <summary>
        /// Loads the plug-ins of an assembly as the mod loader does: each BaseUnityPlugin type with a
        /// BepInPlugin attribute is added as a component to a GameObject of its own, which runs its
        /// Awake. This goes by reflection, since a plug-in class may be internal.
        /// </summary>
        public static void LoadPlugins(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(BaseUnityPlugin))))
            {
                var info = type.GetCustomAttribute<BepInPlugin>();
                if (info == null)
                {
                    continue;
                }
                Console.WriteLine($"Loading [{info.Name} {info.Version}]");
                new GameObject(info.GUID).AddComponent(type);
            }
        }
    }
}
