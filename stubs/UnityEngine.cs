// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that the
// plug-in, the other stand-ins, the example and the tests call.
using System.IO.Compression;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class MonoBehaviour : Object
    {
    }

    public class GameObject : Object
    {
        private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Makes the component on this GameObject and runs its Awake, as the engine does.
        /// </summary>
        public MonoBehaviour AddComponent(Type componentType)
        {
            var component = (MonoBehaviour)Activator.CreateInstance(componentType);
            components.Add(component);
            componentType.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, null);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class TextAsset : Object
    {
        private readonly string text;

        public TextAsset(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// A bundle is one zip archive, and an asset is an entry: NAME.prefab is a prefab, a GameObject
    /// named NAME; NAME.json is a TextAsset named NAME whose text is the entry's content.
    /// </summary>
    public class AssetBundle
    {
        private readonly ZipArchive archive;

        public AssetBundle(Stream stream)
        {
            archive = new ZipArchive(stream);
        }

        /// <summary>
        /// Gives null for a name that the bundle lacks.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            return archive.Entries.Where(entry => Path.GetFileNameWithoutExtension(entry.Name) == name)
                .Select(ToAsset).OfType<T>().FirstOrDefault();
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            return archive.Entries.Select(ToAsset).OfType<T>().ToArray();
        }

        /// <summary>
        /// Closes the bundle; what was loaded from it stays, as with unloadAllLoadedObjects false.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            archive.Dispose();
        }

        private static Object ToAsset(ZipArchiveEntry entry)
        {
            var name = Path.GetFileNameWithoutExtension(entry.Name);
            switch (Path.GetExtension(entry.Name))
            {
                case ".prefab":
                    return new GameObject(name);
                case ".json":
                    using (var reader = new StreamReader(entry.Open()))
                    {
                        return new TextAsset(reader.ReadToEnd()) { name = name };
                    }
                default:
                    return null;
            }
        }
    }
}
