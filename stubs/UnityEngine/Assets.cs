// Stand-in for the game engine's assets and renderers (UnityEngine): Resources.Load (prefab files, text files,
// blank art), Sprite, Texture2D, AudioClip, Material, Shader, Font, TextAsset, SpriteRenderer, LineRenderer,
// ParticleSystem, BoxCollider2D.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        /// <summary>Resources/ beside the built program.</summary>
        public static string RootFolder => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(RootFolder, path);
            bool wantsObject = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type == typeof(Object);
            if (wantsObject && File.Exists(file + ".prefab.json"))
            {
                GameObject prefab = (GameObject)Cached("prefab:" + path, () => Cloner.LoadPrefab(file + ".prefab.json", path));
                return type == typeof(GameObject) || type == typeof(Object) ? prefab : prefab.GetComponent(type);
            }
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                foreach (string ext in new[] { ".txt", ".json", ".bytes" })
                    if (File.Exists(file + ext)) return Cached("text:" + path, () => new TextAsset(File.ReadAllBytes(file + ext)) { name = path });
                return null;
            }
            if (typeof(Sprite).IsAssignableFrom(type) || typeof(Texture).IsAssignableFrom(type) || type == typeof(AudioClip)
                || type == typeof(Material) || type == typeof(Shader) || type == typeof(Font))
                return Cached(type.Name + ":" + path, () =>
                {
                    // Art of these kinds comes back blank, a 4x4 sprite or an empty object named
                    // after the path's last part, even where no asset lies at that path; Unity
                    // returns null for a missing asset.
                    Object art = type == typeof(Sprite) ? Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f)) : (Object)Activator.CreateInstance(type, true);
                    art.name = path.Substring(path.LastIndexOf('/') + 1);
                    return art;
                });
            return null;
        }

        static Object Cached(string key, Func<Object> make)
        {
            if (!s_Cache.TryGetValue(key, out Object o) || o == null) s_Cache[key] = o = make();
            return o;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public string text => System.Text.Encoding.UTF8.GetString(m_Bytes);
        public byte[] bytes => m_Bytes;
    }

    public class Texture : Object
    {
        public int width = 4, height = 4;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        Texture2D() { }
        /// <summary>Nothing is drawn, so reading the screen leaves the texture blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect, textureRect;
        public Vector2 pivot;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, textureRect = rect, pivot = pivot, name = "Sprite" };
    }

    public class AudioClip : Object
    {
        public int samples, channels, frequency;
        public float length => frequency > 0 ? (float)samples / frequency : 0f;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        /// <summary>
        /// The samples are dropped here and the clip stores nothing, unlike Unity, which writes
        /// them into the clip.
        /// </summary>
        public bool SetData(float[] data, int offsetSamples) => true;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here; Unity's Shader.Find returns null when no shader has
        /// that name.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Font : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Shader shader;
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { color = source.color; shader = source.shader; m_Props = new Dictionary<string, object>(source.m_Props); }
        Material() { }
        public void SetFloat(string name, float v) => m_Props[name] = v;
        public float GetFloat(string name) => m_Props.TryGetValue(name, out object v) ? (float)v : 0f;
        public void SetColor(string name, Color v) { m_Props[name] = v; if (name == "_Color") color = v; }
        public Color GetColor(string name) => m_Props.TryGetValue(name, out object v) ? (Color)v : color;
        /// <summary>
        /// Always true here, whereas Unity answers false for a property that the material's shader
        /// lacks.
        /// </summary>
        public bool HasProperty(string name) => true;
    }

    public class Renderer : Component
    {
        [SerializeField] Material m_Material;
        public bool enabled = true;
        public int sortingOrder;
        public int sortingLayerID;
        public string sortingLayerName = "Default";
        public Material sharedMaterial { get => m_Material ?? (m_Material = new Material((Shader)null)); set => m_Material = value; }
        /// <summary>
        /// Reading material gives the shared one here; Unity's material getter gives the renderer
        /// its own copy of the shared material on first use.
        /// </summary>
        public Material material { get => sharedMaterial; set => m_Material = value; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        [NonSerialized] internal List<Vector3> m_Positions = new List<Vector3>();
        public Color startColor = Color.white, endColor = Color.white;
        public void SetVertexCount(int count) { while (m_Positions.Count < count) m_Positions.Add(Vector3.zero); if (m_Positions.Count > count) m_Positions.RemoveRange(count, m_Positions.Count - count); }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;
    }

    public class ParticleSystem : Component
    {
        [NonSerialized] bool m_Playing;
        public bool isPlaying => m_Playing;
        public void Play() => m_Playing = true;
        public void Stop() => m_Playing = false;
        public void Clear() { }
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = Vector2.one, offset;
    }
}
