/*
 * Binds InteractionRay as a single instance, together with its interfaces, resolved from a
 * subcontainer in which it is built with the Settings assigned to this installer in the Inspector.
 */
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Interaction
{
    [UsedImplicitly]
    internal sealed class InteractionRayInstaller : MonoInstaller
    {
        [SerializeField] private InteractionRay.Settings _InteractionRaySettings;

        #region Zenject.IInstaller

        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<InteractionRay>()
                .FromSubContainerResolve()
                .ByMethod(InstallInteractionRay)
                .AsSingle();
        }
        
        /// <summary>
        /// WithArguments hands the serialized settings to the InteractionRay constructor.
        /// </summary>
        private void InstallInteractionRay(DiContainer subContainer)
        {
            subContainer.BindInterfacesAndSelfTo<InteractionRay>()
                .AsSingle()
                .WithArguments(_InteractionRaySettings);
        }

        #endregion
    }
}
