/*
 * Holds designer-tuned deterioration rates, grouped by where an object sits: hydraulic devices,
 * water, fridge, vessel, and a per-use group. Each group maps an EntityType to its rate through an
 * indexer and returns null for any type it does not list. Callers therefore either check for null
 * first or rely on every type they pass being listed in that group. Time-based rates are entered
 * as percent per in-game hour and read out as a fraction per in-game minute.
 */
using System;
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.Steam;
using MEC;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Assertions;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Gameplay/Deterioration Presets")]
    public sealed class DeteriorationPresets : SerializedScriptableObject
    {
        [HideLabel]
        [FoldoutGroup("Hydraulic devices")]
        [SerializeField]
        private HydraulicSystemContext _HydraulicSystemContext;

        [HideLabel]
        [FoldoutGroup("Objects in water")]
        [SerializeField]
        private WaterContext _WaterContext;

        [HideLabel]
        [FoldoutGroup("Objects in fridge")]
        [SerializeField]
        private FridgeContext _FridgeContext;

        [HideLabel]
        [FoldoutGroup("Objects on vessel")]
        [SerializeField]
        private VesselContext _VesselContext;

        [HideLabel]
        [FoldoutGroup("Single use objects")]
        [SerializeField]
        private UsageContext _UsageContext;

        public HydraulicSystemContext HydraulicDevices => _HydraulicSystemContext;
        public WaterContext ObjectsInWater => _WaterContext;
        public FridgeContext ObjectsInFridge => _FridgeContext;
        public VesselContext ObjectsInVessel => _VesselContext;
        public UsageContext UsageObjects => _UsageContext;

        /// <summary>
        /// Indexer contract for the time-based groups. A null result means the entity type has no
        /// rate in this group.
        /// </summary>
        [Serializable]
        public abstract class Context
        {
            public abstract DeteriorationValue this[EntityType type] { get; }
        }

        /// <summary>
        /// Same lookup for per-use rates, which are stored as DeteriorationFixedValue instead of
        /// DeteriorationValue. UsageContext derives from this, not from Context, so the two kinds
        /// of group cannot be swapped.
        /// </summary>
        [Serializable]
        public abstract class FixedContext
        {
            public abstract DeteriorationFixedValue this[EntityType type] { get; }
        }

        [Serializable]
        public sealed class UsageContext : FixedContext
        {
            [SerializeField, InlineProperty]
            private DeteriorationFixedValue _GrapplingHook;

            /// <summary>
            /// Only the grappling hook has a per-use rate; every other type yields null.
            /// </summary>
            public override DeteriorationFixedValue this[EntityType type] =>
                type switch
                {
                    EntityType.GrapplingHook => _GrapplingHook,
                    _ => null
                };
        }

        [Serializable]
        public sealed class HydraulicSystemContext : Context
        {
            [SerializeField, InlineProperty]
            private DeteriorationValue _Coiler;

            [SerializeField, InlineProperty]
            private DeteriorationValue _Crane;

            [SerializeField, InlineProperty]
            private DeteriorationValue _Launcher;

            [SerializeField, InlineProperty]
            private DeteriorationValue _SortingTable;

            /// <summary>
            /// HydraulicSystem reads this result without a null check, so each device it holds must
            /// have one of these four types.
            /// </summary>
            public override DeteriorationValue this[EntityType type] =>
                type switch
                {
                    EntityType.CoilingSystem => _Coiler,
                    EntityType.Crane => _Crane,
                    EntityType.Launcher => _Launcher,
                    EntityType.SortingTable => _SortingTable,
                    _ => null
                };
        }

        [Serializable]
        public sealed class WaterContext : Context
        {
            [SerializeField, InlineProperty]
            private DeteriorationValue _CrabPot;

            [SerializeField, InlineProperty]
            private DeteriorationValue _Buoy;

            [SerializeField, InlineProperty]
            private DeteriorationValue _HerringBait;

            [SerializeField, InlineProperty]
            private DeteriorationValue _SardinesBait;

            [SerializeField, InlineProperty]
            private DeteriorationValue _SauryBait;

            /// <summary>
            /// Rates for crab pots in water and for their buoy and bait. WaterDeterioration reads
            /// them without a null check.
            /// </summary>
            public override DeteriorationValue this[EntityType type] =>
                type switch
                {
                    EntityType.CrabPot => _CrabPot,
                    EntityType.Buoy => _Buoy,
                    EntityType.HerringBait => _HerringBait,
                    EntityType.SardinesBait => _SardinesBait,
                    EntityType.SauryBait => _SauryBait,
                    _ => null
                };
        }

        /// <summary>
        /// The fridge and vessel groups list the same six bait entries as separate fields, so one
        /// bait type can decay at different speeds depending on where it is stored.
        /// </summary>
        [Serializable]
        public sealed class FridgeContext : Context
        {
            [SerializeField, InlineProperty]
            private DeteriorationValue _HerringBait;

            [SerializeField, InlineProperty]
            private DeteriorationValue _SardinesBait;

            [SerializeField, InlineProperty]
            private DeteriorationValue _SauryBait;

            [SerializeField, InlineProperty]
            private DeteriorationValue _HerringBaitBlock;

            [SerializeField, InlineProperty]
            private DeteriorationValue _SardinesBaitBlock;

            [SerializeField, InlineProperty]
            private DeteriorationValue _SauryBaitBlock;

            /// <summary>
            /// Besides the three loose baits, the fridge also has rates for the three bait block
            /// types.
            /// </summary>
            public override DeteriorationValue this[EntityType type] =>
                type switch
                {
                    EntityType.HerringBait => _HerringBait,
                    EntityType.SardinesBait => _SardinesBait,
                    EntityType.SauryBait => _SauryBait,
                    EntityType.HerringBaitBlock => _HerringBaitBlock,
                    EntityType.SardinesBaitBlock => _SardinesBaitBlock,
                    EntityType.SauryBaitBlock => _SauryBaitBlock,
                    _ => null
                };
        }

        /// <summary>
        /// VesselDeterioration skips any entity whose type maps to null here, so on the vessel only
        /// these six bait types decay.
        /// </summary>
        [Serializable]
        public sealed class VesselContext : Context
        {
            [SerializeField, InlineProperty]
            private DeteriorationValue _HerringBait;

            [SerializeField, InlineProperty]
            private DeteriorationValue _SardinesBait;

            [SerializeField, InlineProperty]
            private DeteriorationValue _SauryBait;

            [SerializeField, InlineProperty]
            private DeteriorationValue _HerringBaitBlock;

            [SerializeField, InlineProperty]
            private DeteriorationValue _SardinesBaitBlock;

            [SerializeField, InlineProperty]
            private DeteriorationValue _SauryBaitBlock;

            public override DeteriorationValue this[EntityType type] =>
                type switch
                {
                    EntityType.HerringBait => _HerringBait,
                    EntityType.SardinesBait => _SardinesBait,
                    EntityType.SauryBait => _SauryBait,
                    EntityType.HerringBaitBlock => _HerringBaitBlock,
                    EntityType.SardinesBaitBlock => _SardinesBaitBlock,
                    EntityType.SauryBaitBlock => _SauryBaitBlock,
                    _ => null
                };
        }
    }

    /// <summary>
    /// One time-based rate, as edited in the inspector and as read by the deterioration systems.
    /// </summary>
    [Serializable]
    public sealed class DeteriorationValue
    {
        /// <summary>
        /// Designer-facing value, limited to 0–100 by the inspector range attribute.
        /// </summary>
        [HideLabel]
        [PropertyRange(0.0f, 100.0f)]
        [SuffixLabel("percent per in-game hour", false)]
        [SerializeField]
        private float _DeteriorationPercentage;

        /// <summary>
        /// Converts percent per hour into a fraction per minute. For example, 30 gives 30 × 0.01 /
        /// 60 = 0.005 per in-game minute.
        /// </summary>
        public float DeteriorationPerGameMinute => _DeteriorationPercentage * 0.01f / 60.0f;
    }
}
