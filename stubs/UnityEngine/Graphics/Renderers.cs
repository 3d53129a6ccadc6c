// Stand-in for UnityEngine's renderer, camera, light and canvas components (engine not available here); drawing is a no-op, values are stored.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    /// <summary>
    /// Renderer, camera, light and canvas settings are kept as plain properties and nothing is
    /// drawn. Each camera adds itself to a static list when constructed. On each read, Camera.main
    /// and allCameras drop destroyed cameras from that list and keep only the active and enabled
    /// ones.
    /// </summary>
    public class Renderer : Component
    {
        [SerializeField] Material[] m_Materials = new Material[0];

        public bool enabled { get; set; } = true;
        /// <summary>
        /// Always false here, unlike Unity, which reports true when any camera renders the object.
        /// </summary>
        public bool isVisible => false;

        /// <summary>From a collider on the object, else the unit cube placed and scaled by the transform.</summary>
        public Bounds bounds => GetComponent<Collider>() is Collider c ? c.bounds : Physics.WorldBox(transform, Vector3.zero, Vector3.one);
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
        public MotionVectorGenerationMode motionVectorGenerationMode { get; set; } = MotionVectorGenerationMode.Object;
        public bool allowOcclusionWhenDynamic { get; set; } = true;

        public Material[] sharedMaterials
        {
            get => (Material[])m_Materials.Clone();
            set => m_Materials = value != null ? (Material[])value.Clone() : new Material[0];
        }

        /// <summary>
        /// The getter returns the shared materials, unlike Unity, which gives this renderer its own
        /// copies on first access; the material property below does the same.
        /// </summary>
        public Material[] materials
        {
            get => (Material[])m_Materials.Clone();
            set => sharedMaterials = value;
        }

        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        public Material material
        {
            get => sharedMaterial;
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform rootBone { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];

        readonly Dictionary<int, float> m_BlendShapeWeights = new Dictionary<int, float>();

        public void SetBlendShapeWeight(int index, float value) => m_BlendShapeWeights[index] = value;
        public float GetBlendShapeWeight(int index) => m_BlendShapeWeights.TryGetValue(index, out float v) ? v : 0f;
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }

        public Mesh mesh
        {
            get => sharedMesh ??= new Mesh();
            set => sharedMesh = value;
        }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[0];

        public int positionCount
        {
            get => m_Positions.Length;
            set => Array.Resize(ref m_Positions, Math.Max(0, value));
        }

        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;

        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;
        public Vector3 GetPosition(int index) => m_Positions[index];

        public void SetPositions(Vector3[] positions)
        {
            for (int i = 0; i < positions.Length && i < m_Positions.Length; i++) m_Positions[i] = positions[i];
        }

        public int GetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, m_Positions.Length);
            Array.Copy(m_Positions, positions, n);
            return n;
        }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    [Flags]
    public enum DepthTextureMode
    {
        None = 0,
        Depth = 1,
        DepthNormals = 2,
        MotionVectors = 4
    }

    public sealed class Camera : Behaviour
    {
        public enum GateFitMode
        {
            None = 0,
            Vertical = 1,
            Horizontal = 2,
            Fill = 3,
            Overscan = 4
        }

        static readonly List<Camera> s_Cameras = new List<Camera>();

        public Camera() => s_Cameras.Add(this);

        static List<Camera> Live()
        {
            s_Cameras.RemoveAll(c => c.m_Destroyed);
            return s_Cameras.FindAll(c => c.isActiveAndEnabled);
        }

        public static Camera main
        {
            get
            {
                foreach (Camera c in Live())
                {
                    if (c.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }

        public static Camera current => null;
        public static Camera[] allCameras => Live().ToArray();
        public static int allCamerasCount => Live().Count;

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float aspect { get; set; } = 16f / 9f;
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = Color.black;
        public RenderTexture targetTexture { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public bool allowHDR { get; set; } = true;
        public bool allowMSAA { get; set; } = true;
        public bool useOcclusionCulling { get; set; } = true;
        public bool usePhysicalProperties { get; set; }
        public Vector2 sensorSize { get; set; } = new Vector2(36f, 24f);
        public Vector2 lensShift { get; set; }
        public float focalLength { get; set; } = 50f;
        public GateFitMode gateFit { get; set; } = GateFitMode.Horizontal;
        public bool layerCullSpherical { get; set; }
        public float[] layerCullDistances { get; set; } = new float[32];
        /// <summary>
        /// Both come from the screen size and ignore rect and targetTexture, unlike Unity, which
        /// uses the camera's pixel rectangle.
        /// </summary>
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        // Simple pinhole projection with the camera's transform, field of view and the screen size.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            float h = Screen.height, w = Screen.width;
            if (orthographic)
            {
                return new Vector3(w / 2f + local.x / orthographicSize * h / 2f, h / 2f + local.y / orthographicSize * h / 2f, local.z);
            }
            float f = h / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            float z = local.z == 0f ? 1e-5f : local.z;
            return new Vector3(w / 2f + local.x / z * f, h / 2f + local.y / z * f, local.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 s = WorldToScreenPoint(position);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = Screen.height, w = Screen.width;
            if (orthographic)
            {
                return transform.TransformPoint(new Vector3((position.x - w / 2f) / (h / 2f) * orthographicSize, (position.y - h / 2f) / (h / 2f) * orthographicSize, position.z));
            }
            float f = h / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            return transform.TransformPoint(new Vector3((position.x - w / 2f) / f * position.z, (position.y - h / 2f) / f * position.z, position.z));
        }

        public Vector3 ViewportToWorldPoint(Vector3 position) => ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = transform.position;
            Vector3 through = ScreenToWorldPoint(new Vector3(position.x, position.y, 1f));
            return orthographic ? new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), transform.forward) : new Ray(origin, through - origin);
        }

        public Ray ViewportPointToRay(Vector3 position) => ScreenPointToRay(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));

        /// <summary>
        /// Render does nothing here, unlike Unity, which renders the camera's view into its target.
        /// </summary>
        public void Render() { }
        public void ResetWorldToCameraMatrix() { }
        public void ResetCullingMatrix() { }
        public void ResetProjectionMatrix() { }
    }

    public enum LightType
    {
        Spot = 0,
        Directional = 1,
        Point = 2,
        Area = 3
    }

    public enum LightShadows
    {
        None = 0,
        Hard = 1,
        Soft = 2
    }

    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
        public LightShadows shadows { get; set; }
        public float shadowStrength { get; set; } = 1f;
        public int cullingMask { get; set; } = -1;
    }

    public sealed class ReflectionProbe : Behaviour
    {
        public ReflectionProbeRefreshMode refreshMode { get; set; } = ReflectionProbeRefreshMode.OnAwake;
        public Vector3 size { get; set; } = new Vector3(10f, 10f, 10f);
        public Vector3 center { get; set; }
        public float intensity { get; set; } = 1f;
        public int importance { get; set; } = 1;

        public int RenderProbe() => 0;
    }

    public sealed class Projector : Behaviour
    {
        public Material material { get; set; }
        public float nearClipPlane { get; set; } = 0.1f;
        public float farClipPlane { get; set; } = 100f;
        public float fieldOfView { get; set; } = 60f;
        public float aspectRatio { get; set; } = 1f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 10f;
        public int ignoreLayers { get; set; }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public float planeDistance { get; set; } = 100f;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool overrideSorting { get; set; }
        public bool pixelPerfect { get; set; }
        public bool isRootCanvas => transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null;

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    Canvas c = t.GetComponent<Canvas>();
                    if (c != null) root = c;
                }
                return root;
            }
        }

        public static event WillRenderCanvases willRenderCanvases;

        public delegate void WillRenderCanvases();

        public static void ForceUpdateCanvases() => willRenderCanvases?.Invoke();
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public static class Graphics
    {
        /// <summary>
        /// Blit does nothing in this stub, unlike Unity, which copies the source into the
        /// destination, through the material if one is given.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }
}
