/*
 * Registers the scene-assigned TransposeSystem instance as a single binding so other objects can
 * have it injected.
 */
using Sellaro.DeadliestCatch.Systems.Transpose;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class TransposeInstaller : MonoInstaller
    {
        [SerializeField]
        private TransposeSystem _TransposeSystem;

        public override void InstallBindings()
        {
            Container.BindInstance(_TransposeSystem).AsSingle();
        }
    }
}
