/*
 * Wires equipment wear into the Zenject container and picks one of two setups. In a tutorial
 * session it registers nothing and only caps the Launcher's durability at half. Otherwise it binds
 * DeteriorateOverTime and one singleton per wear context, each built with its slice of the
 * serialized presets. The hydraulic, water, fridge and vessel systems are bound as
 * IDeteriorationSystem, so they form the list that DeteriorateOverTime ticks each game minute.
 * UsageDeterioration is bound only as itself and is not part of that list.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class DeteriorationInstaller : MonoInstaller
    {
        [SerializeField, BoxGroup("Settings")]
        private DeteriorationPresets _DeteriorationPresets;

        public override void InstallBindings()
        {
            // InitialValues and Launcher are resolved here, so both must already be bound in this
            // or a parent container before this installer runs.
            if (Container.Resolve<InitialValues>().IsTutorial)
            {
                IDeteriorable launcher = Container.Resolve<Launcher>();

                // Durability at or below 0.5 is left alone; above it, the excess is passed to
                // Deteriorate, so 0.8 passes 0.3.
                if (launcher.Durability <= 0.5f)
                {
                    return;
                }

                launcher.Deteriorate(Mathf.Abs(launcher.Durability - 0.5f));
            }
            else
            {
                Container.BindInterfacesAndSelfTo<DeteriorateOverTime>().AsSingle().NonLazy();
                InstallHydraulicDevicesDeterioration();
                InstallObjectsInWaterDeterioration();
                InstallObjectsInFridgeDeterioration();
                InstallObjectsOnVesselDeterioration();
                InstallObjectsUsageDeterioration();
            }
        }

        private void InstallHydraulicDevicesDeterioration()
        {
            // Also bound as IInitializable and IDisposable so Zenject runs its setup and teardown,
            // unlike the other systems.
            Container.Bind(new[]
                {
                    typeof(HydraulicSystem), typeof(IDeteriorationSystem), typeof(IInitializable), typeof(IDisposable)
                }).To<HydraulicSystem>()
                .AsSingle()
                .WithArguments<DeteriorationPresets.HydraulicSystemContext>(_DeteriorationPresets.HydraulicDevices)
                .NonLazy();
        }

        private void InstallObjectsInWaterDeterioration()
        {
            Container.Bind(new[] { typeof(WaterDeterioration), typeof(IDeteriorationSystem), })
                .To<WaterDeterioration>()
                .AsSingle()
                .WithArguments<DeteriorationPresets.WaterContext>(_DeteriorationPresets.ObjectsInWater)
                .NonLazy();
        }

        private void InstallObjectsInFridgeDeterioration()
        {
            Container.Bind(new[] { typeof(FridgeDeterioration), typeof(IDeteriorationSystem), })
                .To<FridgeDeterioration>()
                .AsSingle()
                .WithArguments<DeteriorationPresets.FridgeContext>(_DeteriorationPresets.ObjectsInFridge)
                .NonLazy();
        }

        private void InstallObjectsOnVesselDeterioration()
        {
            Container.Bind(new[] { typeof(VesselDeterioration), typeof(IDeteriorationSystem), })
                .To<VesselDeterioration>()
                .AsSingle()
                .WithArguments<DeteriorationPresets.VesselContext>(_DeteriorationPresets.ObjectsInVessel)
                .NonLazy();
        }

        private void InstallObjectsUsageDeterioration()
        {
            Container.Bind(new[] { typeof(UsageDeterioration) })
                .To<UsageDeterioration>()
                .AsSingle()
                .WithArguments<DeteriorationPresets.UsageContext>(_DeteriorationPresets.UsageObjects)
                .NonLazy();
        }
    }
}
