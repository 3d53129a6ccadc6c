// Stand-in for Zenject's installers (the Zenject library is not available here).
using System;
using UnityEngine;

namespace Zenject
{
    public interface IInstaller
    {
        void InstallBindings();
    }

    /// <summary>A plain installer; the container that builds it injects itself into Container.</summary>
    public abstract class InstallerBase : IInstaller
    {
        [Inject]
        private DiContainer _Container = null;

        protected DiContainer Container => _Container;

        public abstract void InstallBindings();
    }

    public abstract class Installer<TDerived> : InstallerBase where TDerived : Installer<TDerived>
    {
    }

    /// <summary>An installer component; its context injects it (Container included) just before calling InstallBindings.</summary>
    public class MonoInstaller : MonoBehaviour, IInstaller
    {
        [Inject]
        private DiContainer _Container = null;

        protected DiContainer Container => _Container;

        public virtual void InstallBindings()
        {
            throw new NotImplementedException(GetType().Name + " does not override InstallBindings.");
        }

        public virtual void Start()
        {
        }
    }
}
