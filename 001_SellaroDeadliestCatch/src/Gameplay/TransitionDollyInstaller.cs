/*
 * Binds the inspector-edited settings as a single instance so Zenject can pass them to the
 * TransitionDolly constructor, and binds one shared TransitionDolly under its type and interfaces.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
    public sealed class TransitionDollyInstaller : MonoInstaller
    {
        [SerializeField]
        [BoxGroup("Settings")]
        [InlineProperty]
        [HideLabel]
        private TransitionDolly.Settings _Settings;
        
        public override void InstallBindings()
        {
            Container.BindInstance(_Settings).AsSingle();
            Container.BindInterfacesAndSelfTo<TransitionDolly>().AsSingle();
        }
    }
}
