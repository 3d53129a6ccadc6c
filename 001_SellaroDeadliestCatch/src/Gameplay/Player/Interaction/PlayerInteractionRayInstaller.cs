/*
 * Uses the same subcontainer pattern for PlayerInteractionRay: the kernel-backed subcontainer
 * ticks the ray, and PlayerInteractionInput is bound there by its interfaces only, sharing the
 * same Settings object.
 */
#region Usings

using Sellaro.DeadliestCatch.Systems.Interaction;
using UnityEngine;
using Zenject;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Player.Interaction
{
    public sealed class PlayerInteractionRayInstaller : MonoInstaller
    {
        #region Public Methods

        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<global::Sellaro.DeadliestCatch.Gameplay.Player.PlayerInteractionRay>().FromSubContainerResolve().ByMethod(InstalPlayerInteractionRay).WithKernel().AsSingle();
        }

        #endregion


        #region Private Methods

        private void InstalPlayerInteractionRay(DiContainer subContainer)
        {
            // InteractionRay, the ray's other constructor argument, is not supplied here and must
            // be resolvable from this subcontainer or its parents.
            subContainer.BindInterfacesAndSelfTo<global::Sellaro.DeadliestCatch.Gameplay.Player.PlayerInteractionRay>().AsSingle().WithArguments(_PlayerInteractionRaySettings);
            subContainer.BindInterfacesTo<global::Sellaro.DeadliestCatch.Gameplay.Player.PlayerInteractionInput>().AsSingle().WithArguments(_PlayerInteractionRaySettings);
        }

        #endregion


        #region Private Fields

        [SerializeField]
        private PlayerInteractionRay.Settings _PlayerInteractionRaySettings;

        #endregion
    }
}
