/*
 * Wraps a Quality so that a hydraulic device exposes durability, a quality level, and an
 * efficiency factor derived from that level. Repair and Damage change durability, and Quality then
 * re-evaluates its level. Quality's LevelChanged drives UpdateEfficiency here. QualityLevelChanged
 * passes subscriptions straight through to that same Quality event.
 */
using System;
using Sellaro.DeadliestCatch.Systems.Steam;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    [Serializable]
    public sealed class HydraulicDevice
    {
        [ShowInInspector]
        public float Efficiency { get; private set; }

        [ShowInInspector]
        private Quality _Quality;

        public QualityLevel Quality => _Quality.Level;
        public float Durability => _Quality.Durability.Value;

        public event EventHandler<Quality.LevelChangedArgs> QualityLevelChanged
        {
            add => _Quality.LevelChanged += value;
            remove => _Quality.LevelChanged -= value;
        }

        public void Repair(float value)
        {
	        var lastDurability = _Quality.Durability.Value;
            _Quality.Durability.Increase(value);
	        
            // Notifies the Steam tracker only when durability crosses into full. Repairing 0.6 by
            // 0.5 clamps to 1 and fires; repairing a device that is already at 1 does not.
            if (lastDurability < 1f && _Quality.Durability.Value >= 1f)
            {
                SteamStatsAndAchievementsTracker.OnDeviceFullyRepaired?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Damage(float value)
        {
            _Quality.Durability.Decrease(value);
        }

        public HydraulicDevice(float durability)
        {
            _Quality = new Quality(durability);
            _Quality.LevelChanged += QualityOnLevelChanged;
            // Called directly because Quality set its starting level in its own constructor,
            // before this handler was attached, so no LevelChanged event arrived for it.
            UpdateEfficiency();
        }

        public HydraulicDevice() : this(float.MaxValue)
        {
        }

        ~HydraulicDevice()
        {
            _Quality.LevelChanged -= QualityOnLevelChanged;
        }

        private void UpdateEfficiency()
        {
            // Maps the level to an efficiency factor; a Damaged device gets 0.
            switch (_Quality.Level)
            {
                case QualityLevel.Good:
                    Efficiency = 1.0f;
                    break;

                case QualityLevel.Poor:
                    Efficiency = 0.8f;
                    break;

                case QualityLevel.Bad:
                    Efficiency = 0.7f;
                    break;

                case QualityLevel.Damaged:
                    Efficiency = 0.0f;
                    break;
            }
        }

        private void QualityOnLevelChanged(object sender, Quality.LevelChangedArgs args)
        {
            UpdateEfficiency();
        }
    }
}
