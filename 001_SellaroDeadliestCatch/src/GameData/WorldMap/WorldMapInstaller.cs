/*
 * Zenject installer that binds each world map settings object and WorldMapData from the required
 * WorldMapInstallerData component as singletons, then binds WorldMap to itself and its interfaces
 * so Zenject constructs it from those bindings and calls Initialize and Tick. In play mode the
 * resolved WorldMap is kept in _Value for inspector preview.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using static MEC.Timing;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    [RequireComponent(typeof(WorldMapInstallerData))]
    public class WorldMapInstaller : MonoInstaller
    {
        [BoxGroup("Data")]
        [SerializeField] [HideLabel] private WorldMapInstallerData _InstallerData;

        [ShowInInspector]
        [InlineProperty] [HideLabel]
        [BoxGroup("Preview")] 
        [HideInEditorMode]
        private WorldMap _Value;
        
        public override void InstallBindings()
        {
            Container.BindInstance(_InstallerData.WorldMapSettings).AsSingle();
            Container.BindInstance(_InstallerData.ViewSettings).AsSingle();
            Container.BindInstance(_InstallerData.DrawerSettings).AsSingle();
            Container.BindInstance(_InstallerData.FilterSettings).AsSingle();
            Container.BindInstance(_InstallerData.TrackingSettings).AsSingle();
            Container.BindInstance(_InstallerData.Data).AsSingle();
            Container.BindInterfacesAndSelfTo<WorldMap>().AsSingle();         // Initializable + Worldmap instance

            if (!Container.IsValidating)
            {
                // Resolution is deferred one second through MEC rather than done inside
                // InstallBindings, while bindings are still being declared, and is skipped during
                // validation.
                CallDelayed(1f, () =>
                {
                    _Value = Container.Resolve<WorldMap>();
                });
            }
        }
    }
}
