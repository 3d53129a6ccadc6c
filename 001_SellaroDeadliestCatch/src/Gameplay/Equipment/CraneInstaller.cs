/*
 * Binds one shared Crane, built eagerly with the inspector-assigned settings, under its interfaces
 * and own type, plus a single GameFacade.
 */
using Sellaro.DeadliestCatch.Shared;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment 
{
    public class CraneInstaller : PreviewInstaller<Crane> 
    {
        [UnityEngine.SerializeField] private Crane.Settings _CraneSettings;
        

        public override void Install() 
        {
            Container.BindInterfacesAndSelfTo<Crane>().AsSingle().WithArguments(_CraneSettings).NonLazy();
            Container.Bind<Facade.GameFacade>().AsSingle();
        }
    }
}
