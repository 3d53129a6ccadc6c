/*
 * Binds one CrewmenNamesCollection, created during install and given a fresh list copied from the
 * serialized names asset.
 */
using System.Linq;
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public sealed class CrewmenNamesInstaller : PreviewInstaller<CrewmenNamesCollection>
    {
        [SerializeField]
        private CrewmenNames _CrewmenNames;
        
        public override void Install()
        {
            Container.BindInterfacesAndSelfTo<CrewmenNamesCollection>().AsSingle().WithArguments(_CrewmenNames.Collection.ToList()).NonLazy();
        }
    }
}
