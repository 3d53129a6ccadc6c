/*
 * Binds CharacterController as a single instance resolved from a subcontainer that
 * InstallCharacterController fills, passing the serialized Settings as the constructor argument.
 * WithKernel gives that subcontainer its own kernel, so lifecycle interfaces such as ITickable on
 * objects bound inside it are driven.
 */
#region Usings

using Opsive.UltimateCharacterController.Character;
using UnityEngine;
using Zenject;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Player
{
    public sealed class CharacterControllerInstaller : MonoInstaller
    {
        #region Public Methods

        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<global::Sellaro.DeadliestCatch.Gameplay.Player.CharacterController>().FromSubContainerResolve().ByMethod(InstallCharacterController).WithKernel().AsSingle();
        }

        #endregion


        #region Private Methods

        private void InstallCharacterController(DiContainer subContainer)
        {
            subContainer.BindInterfacesAndSelfTo<global::Sellaro.DeadliestCatch.Gameplay.Player.CharacterController>().AsSingle().WithArguments(_CharacterControllerSettings);
        }

        #endregion


        #region Private Fields

        [SerializeField]
        private CharacterController.Settings _CharacterControllerSettings;

        #endregion
    }
}
