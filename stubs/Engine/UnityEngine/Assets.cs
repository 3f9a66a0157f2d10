// Stand-in for the Unity engine's assets and services: Debug, GUI, Resources (read from src/Resources,
// copied beside the program), TextAsset, Texture2D (its PNG's size), Sprite, Material, renderers,
// audio, colliders, Animation, AssetBundle (a zip of named entries), WWW (file:// and http://),
// Caching, PlayerPrefs (in memory), Application and Input. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Every line logged, newest last (the host prints them as they come).</summary>
        public static readonly List<string> lines = new List<string>();
        public static bool echo = true;
        static void Write(string s) { lock (lines) lines.Add(s); if (echo) Console.WriteLine(s); }
        public static void Log(object message) { Write(message + string.Empty); }
        public static void LogError(object message) { Write("Error: " + message); }
        /// <summary>
        /// Each exception is also added to EngineLoop.Errors before it is written, which Unity's
        /// Debug does not do.
        /// </summary>
        public static void LogException(Exception e) { EngineLoop.Errors.Add(e); Write("Exception: " + e); }
    }

    public static class GUI
    {
        /// <summary>What OnGUI drew in the last frame.</summary>
        public static readonly List<string> drawn = new List<string>();
        public static void Box(Rect r, string text) { drawn.Add("Box " + text); }
        public static void Label(Rect r, string text) { drawn.Add("Label " + text); }
    }

    public class TextAsset : Object
    {
        public string text = string.Empty;
    }

    public enum FilterMode { Bilinear, Trilinear }
    public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

    public class Texture : Object
    {
        public int width, height, anisoLevel;
        public FilterMode filterMode = FilterMode.Bilinear;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>Takes the size from PNG bytes.</summary>
        public bool LoadImage(byte[] data)
        {
            // Only the width and height are read from the PNG header and no pixels are decoded.
            // JPG data gives false here, while Unity decodes both.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            // The pivot and pixelsPerUnit are dropped here, while Unity's sprite keeps both.
            return new Sprite { texture = texture, rect = rect, objectName = texture?.name ?? string.Empty };
        }
    }

    public class Shader : Object
    {
    }

    public class Material : Object
    {
        [SerializeField] Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Texture mainTexture;
        public Vector2 mainTextureScale = Vector2.one;
        public Vector2 mainTextureOffset;
        /// <summary>
        /// The shader is ignored here, while Unity's material keeps it.
        /// </summary>
        public Material(Shader shader) { }
        public Material(Material source)
        {
            colors = new Dictionary<string, Color>(source.colors);
            mainTexture = source.mainTexture;
            mainTextureScale = source.mainTextureScale;
            mainTextureOffset = source.mainTextureOffset;
            objectName = source.objectName;
        }
        public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : Color.white; }
        public void SetColor(string property, Color c) { colors[property] = c; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial = new Material((Shader)null);
        bool own;
        /// <summary>As in Unity, the first read gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get { if (!own) { sharedMaterial = new Material(sharedMaterial); own = true; } return sharedMaterial; }
            set { sharedMaterial = value; own = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Plays nothing here, while Unity plays the clip once.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>
        /// Any name gets a new state here, while Unity gives null for a clip the animation lacks.
        /// </summary>
        public AnimationState this[string name] { get { if (!states.ContainsKey(name)) states[name] = new AnimationState(); return states[name]; } }
        /// <summary>
        /// Always gives true and nothing plays, while Unity plays the clip and gives false when it
        /// cannot.
        /// </summary>
        public bool Play(string name) { return true; }
    }

    /// <summary>Data and prefabs under src/Resources; a path whose last part names a component gives a prefab holding it.</summary>
    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            string key = path + "|" + type.Name;
            if (loaded.TryGetValue(key, out Object cached)) return cached;
            Object result = null;
            string dir = Path.GetDirectoryName(Path.Combine(root, path));
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Concat(Directory.GetFiles(dir, Path.GetFileName(path))).FirstOrDefault()
                : null;
            if (file != null)
            {
                byte[] data = File.ReadAllBytes(file);
                if (typeof(Texture).IsAssignableFrom(type) || file.EndsWith(".png"))
                {
                    Texture2D t = new Texture2D(1, 1) { objectName = Path.GetFileName(path) };
                    t.LoadImage(data);
                    result = t;
                }
                else result = new TextAsset { text = File.ReadAllText(file), objectName = Path.GetFileName(path) };
            }
            else
            {
                Type component = typeof(Component).IsAssignableFrom(type) && type != typeof(Component) ? type
                    : EngineLoop.FindType(Path.GetFileName(path));
                if (component != null) result = Prefab(Path.GetFileName(path), component);
            }
            if (result != null && !type.IsInstanceOfType(result))
                result = result is GameObject g ? g.GetComponent(type) : null;
            return loaded[key] = result;
        }

        /// <summary>A prefab holding the component, its fields filled as a level's parts are.</summary>
        internal static GameObject Prefab(string name, Type component)
        {
            bool nested = EngineLoop.creatingAsset;
            EngineLoop.creatingAsset = true;
            try
            {
                GameObject go = new GameObject(name) { scene = true };
                EngineLoop.FillFields(go.AddComponent(component), go.transform);
                return go;
            }
            finally { EngineLoop.creatingAsset = nested; }
        }

        /// <summary>
        /// Frees nothing here, while Unity unloads the assets nothing refers to.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    /// <summary>
    /// A zip of named entries; an entry is loaded as a texture (PNG) or a text asset. The game's art is
    /// missing: a bundle holding only the blank "placeholder" entry answers every texture name with it.
    /// </summary>
    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();
        public bool unloaded;

        public static AssetBundle CreateFromMemoryImmediate(byte[] zip)
        {
            AssetBundle b = new AssetBundle();
            using (ZipArchive archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
                foreach (ZipArchiveEntry e in archive.Entries)
                {
                    using (MemoryStream m = new MemoryStream())
                    {
                        e.Open().CopyTo(m);
                        b.entries[Path.GetFileNameWithoutExtension(e.FullName)] = m.ToArray();
                    }
                }
            return b;
        }

        public Object Load(string name) { return Load(name, typeof(Object)); }
        public Object Load(string name, Type type)
        {
            if (unloaded) return null;
            if (!entries.TryGetValue(name, out byte[] data) && !(entries.Count == 1 && entries.TryGetValue("placeholder", out data))) return null;
            Texture2D t = new Texture2D(0, 0) { objectName = name };
            if ((type == typeof(Texture2D) || type == typeof(Texture)) && t.LoadImage(data)) return t;
            if (type == typeof(AudioClip)) return new AudioClip { objectName = name };
            return type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset { text = System.Text.Encoding.UTF8.GetString(data), objectName = name } : null;
        }
        /// <summary>
        /// The argument is ignored, so objects already loaded stay, while Unity destroys them when
        /// it is true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { unloaded = true; }
    }

    /// <summary>Fetches a file:// or http:// address in the background; isDone tells when it has ended.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<byte[]> task;
        AssetBundle bundle;
        public readonly string url;

        public WWW(string url)
        {
            this.url = url;
            task = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath)) : http.GetByteArrayAsync(url);
        }

        public bool isDone { get { return task.IsCompleted; } }
        public string error
        {
            get { return !task.IsCompleted ? null : task.IsFaulted ? task.Exception.InnerException.Message : null; }
        }
        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && task.IsCompletedSuccessfully)
                {
                    try { bundle = AssetBundle.CreateFromMemoryImmediate(task.Result); }
                    catch (InvalidDataException) { Debug.LogError("The file at " + url + " is not an asset bundle"); }
                }
                return bundle;
            }
        }
        /// <summary>
        /// Does nothing here, while Unity's Dispose aborts a running download and frees its data.
        /// </summary>
        public void Dispose() { }
    }

    public static class Caching
    {
        /// <summary>The downloaded bundles are not cached here, so there is nothing to clean.</summary>
        public static bool CleanCache() { return true; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum RuntimePlatform { OSXEditor, WindowsPlayer, WindowsEditor, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-data")).FullName;
        public static bool isQuitting;
        /// <summary>The last address opened (no browser here).</summary>
        public static string openedURL;
        public static void LoadLevel(string name) { EngineLoop.LoadLevel(name); }
        /// <summary>
        /// Only sets isQuitting and logs, while Unity closes the application.
        /// </summary>
        public static void Quit() { isQuitting = true; Debug.Log("Application.Quit"); }
        public static void OpenURL(string url) { openedURL = url; Debug.Log("OpenURL " + url); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        /// <summary>Presses a key for the next frame (host and tests).</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }
        /// <summary>
        /// Only keys given to PressKey count, until EndFrame clears them, while Unity reads the
        /// device.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        internal static void EndFrame() { down.Clear(); }
    }
}
