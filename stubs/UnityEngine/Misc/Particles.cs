// Stand-in for UnityEngine's ParticleSystem (engine not available here): no simulation; play state and module values are stored.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace
    {
        Local = 0,
        World = 1,
        Custom = 2
    }

    public enum ParticleSystemAnimationType
    {
        WholeSheet = 0,
        SingleRow = 1
    }

    public enum ParticleSystemAnimationMode
    {
        Grid = 0,
        Sprites = 1
    }

    public enum ParticleSystemAnimationRowMode
    {
        Custom = 0,
        Random = 1,
        MeshIndex = 2
    }

    public enum ParticleSystemAnimationTimeMode
    {
        Lifetime = 0,
        Speed = 1,
        FPS = 2
    }

    public enum ParticleSystemCurveMode
    {
        Constant = 0,
        Curve = 1,
        TwoCurves = 2,
        TwoConstants = 3
    }

    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear = 0,
        StopEmitting = 1
    }

    public sealed class ParticleSystem : Component
    {
        readonly Dictionary<string, ModuleData> m_Modules = new Dictionary<string, ModuleData>();
        bool m_Playing;

        internal sealed class ModuleData
        {
            readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
            internal readonly List<Sprite> Sprites = new List<Sprite>();

            internal T Get<T>(string name, T defaultValue) => m_Values.TryGetValue(name, out object v) ? (T)v : defaultValue;
            internal void Set<T>(string name, T value) => m_Values[name] = value;
        }

        ModuleData Module(string name)
        {
            if (!m_Modules.TryGetValue(name, out ModuleData data)) m_Modules[name] = data = new ModuleData();
            return data;
        }

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant)
            {
                this.constant = constant;
                constantMin = constant;
                constantMax = constant;
                curve = null;
                curveMultiplier = 1f;
                mode = ParticleSystemCurveMode.Constant;
            }

            public MinMaxCurve(float multiplier, AnimationCurve curve)
            {
                constant = 0f;
                constantMin = 0f;
                constantMax = 0f;
                this.curve = curve;
                curveMultiplier = multiplier;
                mode = ParticleSystemCurveMode.Curve;
            }

            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get; set; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public AnimationCurve curve { get; set; }
            public float curveMultiplier { get; set; }

            public float Evaluate(float time) => mode == ParticleSystemCurveMode.Curve && curve != null ? curve.Evaluate(time) * curveMultiplier : constant;

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color)
            {
                this.color = color;
                gradient = null;
            }

            public MinMaxGradient(Gradient gradient)
            {
                color = Color.white;
                this.gradient = gradient;
            }

            public Color color { get; set; }
            public Gradient gradient { get; set; }

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
            public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient(gradient);
        }

        public struct MainModule
        {
            readonly ModuleData m_Data;

            internal MainModule(ModuleData data) => m_Data = data;

            /// <summary>
            /// Each multiplier here is its own stored value, defaulting to 1 and apart from its
            /// curve. In Unity a multiplier is the curve's own scale: for a constant curve it reads
            /// as the constant, such as 5 for the default startSpeed, and writing it changes that
            /// curve.
            /// </summary>
            public float startSpeedMultiplier { get => m_Data.Get("startSpeedMultiplier", 1f); set => m_Data.Set("startSpeedMultiplier", value); }
            public float startSizeMultiplier { get => m_Data.Get("startSizeMultiplier", 1f); set => m_Data.Set("startSizeMultiplier", value); }
            public float startLifetimeMultiplier { get => m_Data.Get("startLifetimeMultiplier", 1f); set => m_Data.Set("startLifetimeMultiplier", value); }
            public MinMaxCurve startSpeed { get => m_Data.Get("startSpeed", new MinMaxCurve(5f)); set => m_Data.Set("startSpeed", value); }
            public MinMaxCurve startSize { get => m_Data.Get("startSize", new MinMaxCurve(1f)); set => m_Data.Set("startSize", value); }
            public MinMaxCurve startLifetime { get => m_Data.Get("startLifetime", new MinMaxCurve(5f)); set => m_Data.Set("startLifetime", value); }
            public MinMaxGradient startColor { get => m_Data.Get("startColor", new MinMaxGradient(Color.white)); set => m_Data.Set("startColor", value); }
            public bool loop { get => m_Data.Get("loop", true); set => m_Data.Set("loop", value); }
            public float duration { get => m_Data.Get("duration", 5f); set => m_Data.Set("duration", value); }
            public float simulationSpeed { get => m_Data.Get("simulationSpeed", 1f); set => m_Data.Set("simulationSpeed", value); }
            public bool playOnAwake { get => m_Data.Get("playOnAwake", true); set => m_Data.Set("playOnAwake", value); }
            public ParticleSystemSimulationSpace simulationSpace { get => m_Data.Get("simulationSpace", ParticleSystemSimulationSpace.Local); set => m_Data.Set("simulationSpace", value); }
            public int maxParticles { get => m_Data.Get("maxParticles", 1000); set => m_Data.Set("maxParticles", value); }
        }

        public struct ShapeModule
        {
            readonly ModuleData m_Data;

            internal ShapeModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", true); set => m_Data.Set("enabled", value); }
            public float radius { get => m_Data.Get("radius", 1f); set => m_Data.Set("radius", value); }
            public float angle { get => m_Data.Get("angle", 25f); set => m_Data.Set("angle", value); }
            public Vector3 position { get => m_Data.Get("position", Vector3.zero); set => m_Data.Set("position", value); }
            public Vector3 rotation { get => m_Data.Get("rotation", Vector3.zero); set => m_Data.Set("rotation", value); }
            public Vector3 scale { get => m_Data.Get("scale", Vector3.one); set => m_Data.Set("scale", value); }
        }

        public struct EmissionModule
        {
            readonly ModuleData m_Data;

            internal EmissionModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", true); set => m_Data.Set("enabled", value); }
            /// <summary>
            /// This is stored apart from rateOverTime. Reading it gives 1 by default rather than
            /// the 10 that Unity reports for the default constant rate, and setting it leaves
            /// rateOverTime unchanged.
            /// </summary>
            public float rateOverTimeMultiplier { get => m_Data.Get("rateOverTimeMultiplier", 1f); set => m_Data.Set("rateOverTimeMultiplier", value); }
            public MinMaxCurve rateOverTime { get => m_Data.Get("rateOverTime", new MinMaxCurve(10f)); set => m_Data.Set("rateOverTime", value); }
            public float rateOverDistanceMultiplier { get => m_Data.Get("rateOverDistanceMultiplier", 1f); set => m_Data.Set("rateOverDistanceMultiplier", value); }
        }

        public struct VelocityOverLifetimeModule
        {
            readonly ModuleData m_Data;

            internal VelocityOverLifetimeModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct LimitVelocityOverLifetimeModule
        {
            readonly ModuleData m_Data;

            internal LimitVelocityOverLifetimeModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct InheritVelocityModule
        {
            readonly ModuleData m_Data;

            internal InheritVelocityModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct ForceOverLifetimeModule
        {
            readonly ModuleData m_Data;

            internal ForceOverLifetimeModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct ColorOverLifetimeModule
        {
            readonly ModuleData m_Data;

            internal ColorOverLifetimeModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
            public MinMaxGradient color { get => m_Data.Get("color", new MinMaxGradient(Color.white)); set => m_Data.Set("color", value); }
        }

        public struct ColorBySpeedModule
        {
            readonly ModuleData m_Data;

            internal ColorBySpeedModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct SizeOverLifetimeModule
        {
            readonly ModuleData m_Data;

            internal SizeOverLifetimeModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
            public float sizeMultiplier { get => m_Data.Get("sizeMultiplier", 1f); set => m_Data.Set("sizeMultiplier", value); }
        }

        public struct SizeBySpeedModule
        {
            readonly ModuleData m_Data;

            internal SizeBySpeedModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct RotationOverLifetimeModule
        {
            readonly ModuleData m_Data;

            internal RotationOverLifetimeModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct RotationBySpeedModule
        {
            readonly ModuleData m_Data;

            internal RotationBySpeedModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct ExternalForcesModule
        {
            readonly ModuleData m_Data;

            internal ExternalForcesModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct NoiseModule
        {
            readonly ModuleData m_Data;

            internal NoiseModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
            public float strengthMultiplier { get => m_Data.Get("strengthMultiplier", 1f); set => m_Data.Set("strengthMultiplier", value); }
        }

        public struct CollisionModule
        {
            readonly ModuleData m_Data;

            internal CollisionModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct TriggerModule
        {
            readonly ModuleData m_Data;

            internal TriggerModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }

            public void SetCollider(int index, Component collider) => m_Data.Set("collider" + index, collider);
            public Component GetCollider(int index) => m_Data.Get<Component>("collider" + index, null);
        }

        public struct SubEmittersModule
        {
            readonly ModuleData m_Data;

            internal SubEmittersModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct TextureSheetAnimationModule
        {
            readonly ModuleData m_Data;

            internal TextureSheetAnimationModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
            public ParticleSystemAnimationType animation { get => m_Data.Get("animation", ParticleSystemAnimationType.WholeSheet); set => m_Data.Set("animation", value); }
            public int cycleCount { get => m_Data.Get("cycleCount", 1); set => m_Data.Set("cycleCount", value); }
            public float fps { get => m_Data.Get("fps", 30f); set => m_Data.Set("fps", value); }
            public MinMaxCurve frameOverTime { get => m_Data.Get("frameOverTime", new MinMaxCurve(0f)); set => m_Data.Set("frameOverTime", value); }
            public float frameOverTimeMultiplier { get => m_Data.Get("frameOverTimeMultiplier", 1f); set => m_Data.Set("frameOverTimeMultiplier", value); }
            public ParticleSystemAnimationMode mode { get => m_Data.Get("mode", ParticleSystemAnimationMode.Grid); set => m_Data.Set("mode", value); }
            public int numTilesX { get => m_Data.Get("numTilesX", 1); set => m_Data.Set("numTilesX", value); }
            public int numTilesY { get => m_Data.Get("numTilesY", 1); set => m_Data.Set("numTilesY", value); }
            public int rowIndex { get => m_Data.Get("rowIndex", 0); set => m_Data.Set("rowIndex", value); }
            public ParticleSystemAnimationRowMode rowMode { get => m_Data.Get("rowMode", ParticleSystemAnimationRowMode.Custom); set => m_Data.Set("rowMode", value); }
            public Vector2 speedRange { get => m_Data.Get("speedRange", new Vector2(0f, 1f)); set => m_Data.Set("speedRange", value); }
            public MinMaxCurve startFrame { get => m_Data.Get("startFrame", new MinMaxCurve(0f)); set => m_Data.Set("startFrame", value); }
            public ParticleSystemAnimationTimeMode timeMode { get => m_Data.Get("timeMode", ParticleSystemAnimationTimeMode.Lifetime); set => m_Data.Set("timeMode", value); }
            public float startFrameMultiplier { get => m_Data.Get("startFrameMultiplier", 1f); set => m_Data.Set("startFrameMultiplier", value); }
            public Rendering.UVChannelFlags uvChannelMask { get => m_Data.Get("uvChannelMask", (Rendering.UVChannelFlags)15); set => m_Data.Set("uvChannelMask", value); }

            public int spriteCount => m_Data.Sprites.Count;
            public Sprite GetSprite(int index) => m_Data.Sprites[index];
            public void AddSprite(Sprite sprite) => m_Data.Sprites.Add(sprite);
            public void RemoveSprite(int index) => m_Data.Sprites.RemoveAt(index);
            public void SetSprite(int index, Sprite sprite) => m_Data.Sprites[index] = sprite;
        }

        public struct LightsModule
        {
            readonly ModuleData m_Data;

            internal LightsModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct TrailModule
        {
            readonly ModuleData m_Data;

            internal TrailModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public struct CustomDataModule
        {
            readonly ModuleData m_Data;

            internal CustomDataModule(ModuleData data) => m_Data = data;

            public bool enabled { get => m_Data.Get("enabled", false); set => m_Data.Set("enabled", value); }
        }

        public MainModule main => new MainModule(Module("main"));
        public ShapeModule shape => new ShapeModule(Module("shape"));
        public EmissionModule emission => new EmissionModule(Module("emission"));
        public VelocityOverLifetimeModule velocityOverLifetime => new VelocityOverLifetimeModule(Module("velocityOverLifetime"));
        public LimitVelocityOverLifetimeModule limitVelocityOverLifetime => new LimitVelocityOverLifetimeModule(Module("limitVelocityOverLifetime"));
        public InheritVelocityModule inheritVelocity => new InheritVelocityModule(Module("inheritVelocity"));
        public ForceOverLifetimeModule forceOverLifetime => new ForceOverLifetimeModule(Module("forceOverLifetime"));
        public ColorOverLifetimeModule colorOverLifetime => new ColorOverLifetimeModule(Module("colorOverLifetime"));
        public ColorBySpeedModule colorBySpeed => new ColorBySpeedModule(Module("colorBySpeed"));
        public SizeOverLifetimeModule sizeOverLifetime => new SizeOverLifetimeModule(Module("sizeOverLifetime"));
        public SizeBySpeedModule sizeBySpeed => new SizeBySpeedModule(Module("sizeBySpeed"));
        public RotationOverLifetimeModule rotationOverLifetime => new RotationOverLifetimeModule(Module("rotationOverLifetime"));
        public RotationBySpeedModule rotationBySpeed => new RotationBySpeedModule(Module("rotationBySpeed"));
        public ExternalForcesModule externalForces => new ExternalForcesModule(Module("externalForces"));
        public NoiseModule noise => new NoiseModule(Module("noise"));
        public CollisionModule collision => new CollisionModule(Module("collision"));
        public TriggerModule trigger => new TriggerModule(Module("trigger"));
        public SubEmittersModule subEmitters => new SubEmittersModule(Module("subEmitters"));
        public TextureSheetAnimationModule textureSheetAnimation => new TextureSheetAnimationModule(Module("textureSheetAnimation"));
        public LightsModule lights => new LightsModule(Module("lights"));
        public TrailModule trails => new TrailModule(Module("trails"));
        public CustomDataModule customData => new CustomDataModule(Module("customData"));

        /// <summary>
        /// No time passes here, so once played the system stays playing until Stop or Pause; Unity
        /// stops a non-looping system after its duration.
        /// </summary>
        public bool isPlaying => m_Playing;
        /// <summary>
        /// Pause also clears m_Playing, so a paused system reports as stopped here, while Unity
        /// keeps the paused and stopped states apart.
        /// </summary>
        public bool isStopped => !m_Playing;
        public bool isPaused { get; private set; }
        public bool isEmitting => m_Playing && emission.enabled;
        /// <summary>
        /// Always 0 because no particles are simulated here; Unity counts the live ones.
        /// </summary>
        public int particleCount => 0;
        /// <summary>
        /// Only stored here, so it does not advance while playing, whereas Unity's playback time
        /// moves with the simulation.
        /// </summary>
        public float time { get; set; }

        public void Play() => Play(true);

        public void Play(bool withChildren)
        {
            m_Playing = true;
            isPaused = false;
            if (withChildren) ForChildren(p => p.Play(false));
        }

        public void Stop() => Stop(true);
        public void Stop(bool withChildren) => Stop(withChildren, ParticleSystemStopBehavior.StopEmitting);

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            m_Playing = false;
            // Unity clears the particles for StopEmittingAndClear; here either behaviour only
            // clears m_Playing on this system and its children.
            if (withChildren) ForChildren(p => p.Stop(false, stopBehavior));
        }

        public void Pause() => Pause(true);

        public void Pause(bool withChildren)
        {
            m_Playing = false;
            isPaused = true;
            if (withChildren) ForChildren(p => p.Pause(false));
        }

        public void Clear() => Clear(true);
        /// <summary>
        /// Empty here; Unity removes the system's particles, and its children's when withChildren
        /// is true.
        /// </summary>
        public void Clear(bool withChildren) { }
        /// <summary>
        /// No particles are made here, so particleCount stays 0; Unity emits count particles at
        /// once.
        /// </summary>
        public void Emit(int count) { }
        /// <summary>
        /// Empty here: time and play state are left as they are, whereas Unity fast-forwards the
        /// system by t seconds.
        /// </summary>
        public void Simulate(float t) { }

        void ForChildren(System.Action<ParticleSystem> action)
        {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
            {
                if (!ReferenceEquals(p, this)) action(p);
            }
        }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
        public Material trailMaterial { get; set; }
        public Mesh mesh { get; set; }
    }
}
