// Stand-in for UnityEngine's graphics assets: Shader, Material, Texture, Sprite, Mesh (engine not available here); they only store values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Graphics assets only hold values in memory, with no GPU work: a material keeps its
    /// properties in a dictionary keyed by name, and an integer id maps to a "#"-prefixed key, so a
    /// value set by name is not found by id. Textures keep a plain pixel array.
    /// </summary>
    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1,
        Mirror = 2,
        MirrorOnce = 3
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        ARGBHalf = 2,
        Default = 7
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();

        /// <summary>
        /// Any name gives a new shader here, unlike Unity, which returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };

        public static int PropertyToID(string name)
        {
            if (!s_Ids.TryGetValue(name, out int id))
            {
                id = s_Ids.Count + 1;
                s_Ids[name] = id;
            }
            return id;
        }

        /// <summary>
        /// These setters discard their values in this stub, unlike Unity, which sets the global
        /// shader property.
        /// </summary>
        public static void SetGlobalFloat(string name, float value) { }
        public static void SetGlobalFloat(int nameID, float value) { }
        public static void SetGlobalColor(string name, Color value) { }
        public static void SetGlobalVector(string name, Vector4 value) { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        readonly HashSet<string> m_Keywords = new HashSet<string>();

        public Material(Shader shader) => this.shader = shader;

        /// <summary>A material asset made from data, with no shader yet.</summary>
        private Material() { }

        public Material(Material source)
        {
            shader = source.shader;
            foreach (KeyValuePair<string, object> kv in source.m_Values) m_Values[kv.Key] = kv.Value;
            m_Keywords.UnionWith(source.m_Keywords);
            name = source.name;
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;

        public Color color
        {
            get => GetColor("_Color");
            set => SetColor("_Color", value);
        }

        public Vector2 mainTextureOffset
        {
            get => GetVector("_MainTex_ST_Offset");
            set => SetVector("_MainTex_ST_Offset", value);
        }

        public Vector2 mainTextureScale
        {
            get => HasProperty("_MainTex_ST_Scale") ? (Vector2)GetVector("_MainTex_ST_Scale") : Vector2.one;
            set => SetVector("_MainTex_ST_Scale", value);
        }

        public Texture mainTexture
        {
            get => GetTexture("_MainTex");
            set => SetTexture("_MainTex", value);
        }

        static string Key(int nameID) => "#" + nameID;

        T Get<T>(string key) => m_Values.TryGetValue(key, out object v) && v is T t ? t : default;

        public bool HasProperty(string name) => m_Values.ContainsKey(name);
        public bool HasProperty(int nameID) => m_Values.ContainsKey(Key(nameID));
        public void SetFloat(string name, float value) => m_Values[name] = value;
        public void SetFloat(int nameID, float value) => m_Values[Key(nameID)] = value;
        public float GetFloat(string name) => Get<float>(name);
        public float GetFloat(int nameID) => Get<float>(Key(nameID));
        public void SetInt(string name, int value) => m_Values[name] = value;
        public void SetInt(int nameID, int value) => m_Values[Key(nameID)] = value;
        public int GetInt(string name) => Get<int>(name);
        public int GetInt(int nameID) => Get<int>(Key(nameID));
        public void SetColor(string name, Color value) => m_Values[name] = value;
        public void SetColor(int nameID, Color value) => m_Values[Key(nameID)] = value;
        public Color GetColor(string name) => Get<Color>(name);
        public Color GetColor(int nameID) => Get<Color>(Key(nameID));
        public void SetVector(string name, Vector4 value) => m_Values[name] = value;
        public void SetVector(int nameID, Vector4 value) => m_Values[Key(nameID)] = value;
        public Vector4 GetVector(string name) => Get<Vector4>(name);
        public Vector4 GetVector(int nameID) => Get<Vector4>(Key(nameID));
        public void SetTexture(string name, Texture value) => m_Values[name] = value;
        public void SetTexture(int nameID, Texture value) => m_Values[Key(nameID)] = value;
        public Texture GetTexture(string name) => Get<Texture>(name);
        public Texture GetTexture(int nameID) => Get<Texture>(Key(nameID));
        public void EnableKeyword(string keyword) => m_Keywords.Add(keyword);
        public void DisableKeyword(string keyword) => m_Keywords.Remove(keyword);
        public bool IsKeywordEnabled(string keyword) => m_Keywords.Contains(keyword);
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        Color[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        /// <summary>A texture asset made from data, with no pixels.</summary>
        private Texture2D() => m_Pixels = Array.Empty<Color>();

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            base.width = width;
            base.height = height;
            format = textureFormat;
            m_Pixels = new Color[Math.Max(0, width * height)];
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) : this(width, height, textureFormat, mipChain) { }

        public TextureFormat format { get; }

        /// <summary>
        /// Both are 4x4 textures of default (all-zero) pixels in this stub, unlike Unity, which
        /// fills them white or black.
        /// </summary>
        public static Texture2D whiteTexture => new Texture2D(4, 4);
        public static Texture2D blackTexture => new Texture2D(4, 4);

        public Color GetPixel(int x, int y) => m_Pixels.Length == 0 ? default : m_Pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) m_Pixels[y * width + x] = color;
        }
        public Color[] GetPixels() => (Color[])m_Pixels.Clone();
        public void SetPixels(Color[] colors) => Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length));
        public Color GetPixelBilinear(float u, float v)
        {
            if (m_Pixels.Length == 0) return default;
            float x = u * width - 0.5f, y = v * height - 0.5f;
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float fx = x - x0, fy = y - y0;
            Color bottom = Color.LerpUnclamped(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx);
            Color top = Color.LerpUnclamped(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
            return Color.LerpUnclamped(bottom, top, fy);
        }

        /// <summary>
        /// ReadPixels leaves the pixels unchanged here, unlike Unity, which copies them from the
        /// active render target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public void LoadRawTextureData(byte[] data) { }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        /// <summary>
        /// LoadImage always fails and EncodeToPNG gives an empty array in this stub, unlike Unity,
        /// which decodes and encodes image data.
        /// </summary>
        public bool LoadImage(byte[] data) => false;
        public byte[] EncodeToPNG() => new byte[0];

        public bool Resize(int width, int height)
        {
            base.width = width;
            base.height = height;
            m_Pixels = new Color[width * height];
            return true;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            base.width = width;
            base.height = height;
            this.depth = depth;
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) => this.format = format;

        /// <summary>A render texture asset made from data, with no size.</summary>
        private RenderTexture() { }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public static RenderTexture active { get; set; }

        /// <summary>
        /// IsCreated is true even before Create is called, unlike Unity, which reports false until
        /// the texture exists on the GPU.
        /// </summary>
        public bool Create() => true;
        public void Release() { }
        public bool IsCreated() => true;
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0) => new RenderTexture(width, height, depthBuffer);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Vector4 border { get; private set; }
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f));

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
            => new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
            => new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, border = border };
    }

    public enum SpriteMeshType
    {
        FullRect = 0,
        Tight = 1
    }

    public sealed class Mesh : Object
    {
        public int blendShapeCount => 0;
    }
}
