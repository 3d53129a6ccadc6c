/*
 * Applies time-based wear to a fixed list of hydraulic devices. On each DeteriorationTick it looks
 * up every device's per-minute rate in the given context by the device's type and passes that rate
 * to the device. It also hooks debugger events that fully damage or fully repair all devices.
 * Initialize subscribes and Dispose unsubscribes, and both need _DebuggerSettings to be injected
 * already.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    [Serializable]
    public sealed class HydraulicSystem: IDeteriorationSystem, IInitializable, IDisposable
    {
        public bool NotifyBadCondition;

        [Inject, UsedImplicitly]
        private SRDebuggerSettings _DebuggerSettings;

        private readonly List<IHydraulicDevice> _HydraulicDevices;
        private readonly DeteriorationPresets.Context _Context;

        /// <summary>
        /// Builds a read-only wrapper on each call. Callers cannot add devices, but they do see
        /// later changes to the list.
        /// </summary>
        public IReadOnlyList<IHydraulicDevice> HydraulicDevices => _HydraulicDevices.AsReadOnly();
        
        public HydraulicSystem(List<IHydraulicDevice> hydraulicDevices, DeteriorationPresets.Context context)
        {
            _HydraulicDevices = hydraulicDevices;
            _Context = context;
        }

        void IDeteriorationSystem.DeteriorationTick()
        {
            foreach (var device in _HydraulicDevices)
            {
                Deteriorate(device);
            }
        }

        void IInitializable.Initialize()
        {
            _DebuggerSettings.AllDevicesDamaged += DebuggerSettingsOnAllDevicesDamaged;
            _DebuggerSettings.AllDevicesRepaired += DebuggerSettingsOnAllDevicesRepaired;
        }

        void IDisposable.Dispose()
        {
            _DebuggerSettings.AllDevicesDamaged -= DebuggerSettingsOnAllDevicesDamaged;
            _DebuggerSettings.AllDevicesRepaired -= DebuggerSettingsOnAllDevicesRepaired;
        }

        private void Deteriorate(IDeteriorable deteriorable)
        {
            // Relies on the context having an entry for every device's type (see
            // HydraulicSystemContext).
            deteriorable.Deteriorate(_Context[deteriorable.Type].DeteriorationPerGameMinute);
        }

        private void DebuggerSettingsOnAllDevicesDamaged(object sender, EventArgs args)
        {
            foreach (IHydraulicDevice device in _HydraulicDevices)
            {
                // 1 is the whole 0–1 span that Durability clamps to, so one call is enough to take
                // a device down to zero.
                device.Deteriorate(1);
            }
        }

        private void DebuggerSettingsOnAllDevicesRepaired(object sender, EventArgs args)
        {
            foreach (IHydraulicDevice device in _HydraulicDevices)
            {
                // Likewise, repairing by 1 brings any device up to full durability.
                device.Repair(1);
            }
        }
    }
}
