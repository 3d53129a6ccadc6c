/*
 * Binds two RepairToolSettings assets of the same type, each limited by WhenInjectedInto to one
 * tool class. PenetratingOil therefore gets the oil settings and PotRepairKit gets the kit
 * settings, and the two bindings do not clash.
 */
using Zenject;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    using Sellaro.DeadliestCatch.Gameplay.Equipment;
    using Sirenix.OdinInspector;

    public sealed class EquipmentInstaller : MonoInstaller
    {
        [SerializeField, BoxGroup("Repair Tools")] private RepairToolSettings _PenetratingOilSettings;
        [SerializeField, BoxGroup("Repair Tools")] private RepairToolSettings _PotRepairKitSettings;

        public override void InstallBindings()
        {
            Container.BindInstance(_PenetratingOilSettings).WhenInjectedInto<PenetratingOil>();
            Container.BindInstance(_PotRepairKitSettings).WhenInjectedInto<PotRepairKit>();
        }
    }
}
