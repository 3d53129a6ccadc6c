// Stand-in for Zenject's contexts: ProjectContext, SceneContext and GameObjectContext (the Zenject library is not available here).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zenject
{
    /// <summary>
    /// Run installs and injects at once; the kernel initializes in the context's Start (early, as the engine's own contexts
    /// do: after the Awake of what was injected, before their Start), or at once when Run comes after that Start.
    /// </summary>
    [DefaultExecutionOrder(-9999)]
    public abstract class Context : MonoBehaviour
    {
        [SerializeField]
        private List<MonoInstaller> _Installers = new List<MonoInstaller>();

        private Kernel _Kernel;
        private Action _Tick;
        private Action _FixedTick;
        private bool _Started;

        /// <summary>The installers this context runs, in order.</summary>
        public List<MonoInstaller> Installers => _Installers;

        public abstract DiContainer Container { get; }

        /// <summary>
        /// Queues the context's MonoBehaviours for injection, injects and runs each installer in order, resolves the NonLazy
        /// roots and the queue; the kernel then ticks from the player loop (once initialized) until the context is destroyed.
        /// </summary>
        protected void InstallAndStart(DiContainer container, IEnumerable<MonoInstaller> installers, List<MonoBehaviour> injectables)
        {
            _Kernel = container.Kernel = new Kernel(container);
            foreach (var behaviour in injectables)
            {
                container.QueueForInject(behaviour);
            }
            foreach (var installer in installers.ToArray())
            {
                if (installer == null)
                {
                    continue;
                }
                container.Inject(installer);
                installer.InstallBindings();
            }
            container.ResolveRoots();
            _Tick = _Kernel.Tick;
            _FixedTick = _Kernel.FixedTick;
            Stubs.Engine.PlayerLoop.Update += _Tick;
            Stubs.Engine.PlayerLoop.FixedUpdate += _FixedTick;
            if (_Started)
            {
                _Kernel.Initialize();
            }
        }

        /// <summary>Stops ticking and disposes the kernel's IDisposables (last bound first).</summary>
        internal void Stop()
        {
            if (_Kernel == null)
            {
                return;
            }
            Stubs.Engine.PlayerLoop.Update -= _Tick;
            Stubs.Engine.PlayerLoop.FixedUpdate -= _FixedTick;
            var kernel = _Kernel;
            _Kernel = null;
            kernel.Dispose();
        }

        private void Start()
        {
            _Started = true;
            _Kernel?.Initialize();
        }

        protected virtual void OnContextDestroyed()
        {
        }

        private void OnDestroy()
        {
            OnContextDestroyed();
            Stop();
        }
    }

    /// <summary>
    /// The root context. The host makes it from a GameObject holding the project installers (Installers, then Run()); if
    /// nothing made one, Instance makes and runs an empty one.
    /// </summary>
    public sealed class ProjectContext : Context
    {
        private static ProjectContext s_Instance;

        private DiContainer _Container;

        public static bool HasInstance => s_Instance != null;

        public static ProjectContext Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    new GameObject("ProjectContext").AddComponent<ProjectContext>().Run();
                }
                return s_Instance;
            }
        }

        public override DiContainer Container => _Container;

        public void Run()
        {
            if (s_Instance != null)
            {
                throw new ZenjectException("A ProjectContext is already running.");
            }
            s_Instance = this;
            DontDestroyOnLoad(gameObject);
            _Container = new DiContainer();
            var injectables = new List<MonoBehaviour>();
            DiContainer.CollectInjectables(gameObject, this, injectables);
            InstallAndStart(_Container, Installers, injectables);
        }

        protected override void OnContextDestroyed()
        {
            // Scenes hang from the project container, so they stop first.
            foreach (var scene in SceneContext.Running.ToArray())
            {
                scene.Stop();
            }
            if (s_Instance == this)
            {
                s_Instance = null;
            }
        }
    }

    /// <summary>
    /// A scene's context. Run() builds a container under the project container (or under the running scene contexts whose
    /// ContractNames match ParentContractNames), then installs and injects every MonoBehaviour in its scene.
    /// </summary>
    public sealed class SceneContext : Context
    {
        private static readonly List<SceneContext> s_Running = new List<SceneContext>();

        [SerializeField]
        private List<string> _ContractNames = new List<string>();

        [SerializeField]
        private List<string> _ParentContractNames = new List<string>();

        private DiContainer _Container;

        internal static IReadOnlyList<SceneContext> Running => s_Running;

        public List<string> ContractNames => _ContractNames;

        public List<string> ParentContractNames => _ParentContractNames;

        public override DiContainer Container => _Container;

        public void Run()
        {
            if (_Container != null)
            {
                throw new ZenjectException("SceneContext '" + name + "' has already run.");
            }
            _Container = new DiContainer(ParentContainers());
            var roots = gameObject.scene.GetRootGameObjects().ToList();
            var ownRoot = transform.root.gameObject;
            if (!roots.Contains(ownRoot))
            {
                roots.Add(ownRoot);
            }
            var injectables = new List<MonoBehaviour>();
            foreach (var root in roots)
            {
                DiContainer.CollectInjectables(root, this, injectables);
            }
            s_Running.Add(this);
            InstallAndStart(_Container, Installers, injectables);
        }

        private DiContainer[] ParentContainers()
        {
            if (_ParentContractNames.Count == 0)
            {
                return new[] { ProjectContext.Instance.Container };
            }
            var parents = s_Running.Where(s => s._ContractNames.Intersect(_ParentContractNames).Any()).Select(s => s.Container).ToArray();
            if (parents.Length == 0)
            {
                throw new ZenjectException("SceneContext '" + name + "' found no running scene context with contract names " + string.Join(", ", _ParentContractNames) + ".");
            }
            return parents;
        }

        protected override void OnContextDestroyed()
        {
            s_Running.Remove(this);
        }
    }

    /// <summary>A context for one object and its children, run when its parent container injects it.</summary>
    public sealed class GameObjectContext : Context
    {
        private DiContainer _Container;

        public override DiContainer Container => _Container;

        /// <summary>Uses the Installers list, or the MonoInstallers on this GameObject when the list is empty.</summary>
        [Inject]
        private void Construct(DiContainer parentContainer)
        {
            if (_Container != null)
            {
                return;
            }
            _Container = parentContainer.CreateSubContainer();
            var injectables = new List<MonoBehaviour>();
            DiContainer.CollectInjectables(gameObject, this, injectables);
            var installers = Installers.Count > 0 ? Installers : GetComponents<MonoInstaller>().ToList();
            InstallAndStart(_Container, installers, injectables);
        }
    }
}
