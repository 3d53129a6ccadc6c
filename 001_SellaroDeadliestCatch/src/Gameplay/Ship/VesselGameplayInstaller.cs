/*
 * Binds the vessel's settings and gameplay services into the Zenject container. In a tutorial run
 * the tutorial vessel configuration replaces the serialized one before anything is bound. The
 * gearbox, cargo hold and fuel tank get their constructor values from the settings through
 * WithArguments. Every service is single and non-lazy, so each is built when the container starts.
 */
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.GameData.Ship;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Shared;
using Sellaro.DeadliestCatch.GameData.Multipliers;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Ship
{
    public sealed class VesselGameplayInstaller : PreviewInstaller<Vessel.Vessel>
    {
        [SerializeField, InlineProperty, HideLabel, BoxGroup("Settings")] private Vessel.Vessel.Settings        _VesselSettings;
        [SerializeField, InlineProperty, HideLabel, BoxGroup("Settings")] private VesselTracker.Settings        _TrackerSettings;
        [SerializeField, InlineProperty, HideLabel, BoxGroup("Settings")] private RadarSettings                 _RadarSettings;
        [SerializeField] private VesselConfiguration _TutorialVesselConfiguration;
    
        [Inject] private InitialValues _InitialValues;

        public override void Install()
        {
            if (_InitialValues.IsTutorial)
            {
                // Must come before the FuelTank binding, which reads Configuration.Fuel; changing
                // the order would give the tutorial the normal fuel.
                _VesselSettings.Configuration = _TutorialVesselConfiguration;
            }
            
            // Binding the settings objects lets Vessel, VesselTracker and others take them as
            // constructor parameters.
            Container.BindInstance(_VesselSettings).AsSingle();
            Container.BindInstance(_TrackerSettings).AsSingle();
            Container.BindInstance(_RadarSettings).AsSingle();
            
            Container.BindInterfacesAndSelfTo<VesselGearbox>().AsSingle().WithArguments(_VesselSettings.GearboxSettings).NonLazy();

            Container.BindInterfacesAndSelfTo<Hatch>().AsSingle().NonLazy();
            // The hold receives the crab weight limit and the multiplier as constructor arguments,
            // not from the container.
            Container.BindInterfacesAndSelfTo<CargoHold>().AsSingle().WithArguments(_VesselSettings.Limits.CrabWeight, _VesselSettings.CrabWeightMultiplier).NonLazy();
            Container.BindInterfacesAndSelfTo<FuelTank>().AsSingle().WithArguments(_VesselSettings.Configuration.Fuel, _VesselSettings.Limits.Fuel).NonLazy();

            Container.BindInterfacesAndSelfTo<Vessel.Vessel>().AsSingle().NonLazy();
            
            Container.BindInterfacesAndSelfTo<VesselTracker>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<VesselDistanceTraveled>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<VesselTowingService>().AsSingle().NonLazy();
        }
    }
}
