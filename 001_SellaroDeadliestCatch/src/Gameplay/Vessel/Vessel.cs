/*
 * Models the player's boat as a saveable entity. Position, rotation, speed, gear, rudder and
 * steering live in one State object, and most setters raise a change event. Weight is recomputed
 * on every read from the fuel tank, cargo hold and crab pots. On Initialize the vessel registers
 * with the save system and schedules a task that burns fuel every game minute, scaled by the
 * current gear; Dispose removes both. Saving nests the cargo hold and fuel tank bytes inside the
 * vessel's own state, so those two parts are saved and loaded through the vessel.
 */
using System;
using DWP2.ShipController;
using JetBrains.Annotations;
using MessagePack;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Sellaro.DeadliestCatch.GameData;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.Database;
using Sellaro.DeadliestCatch.GameData.Ship;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using Multipliers = Sellaro.DeadliestCatch.GameData.Multipliers;
using SystemsOfMeasurement = Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;

namespace Sellaro.DeadliestCatch.Gameplay.Vessel
{
    public sealed class Vessel : IInitializable, IDisposable, IEntity, ISaveable
    {
        private readonly Settings _Settings;
        private readonly CalendarFacade _Calendar;
        private readonly IGameDateTimeInfo _GameDateTime;
        /// <summary>
        /// Zenject fills these fields after construction, so the constructor cannot use them.
        /// </summary>
        [Inject, UsedImplicitly] private CargoHold _CargoHold;
        [Inject, UsedImplicitly] private FuelTank _FuelTank;
        [Inject, UsedImplicitly] private VesselGearbox _Gearbox;

        /// <summary>
        /// Handle to the repeating fuel task, kept so Dispose can remove it from the game task
        /// manager.
        /// </summary>
        private GameTask _FuelConsumptionTask;
        [ShowInInspector] private State _State;

        public ModifiedValue<float> MaximumSpeedModifier { get; set; } = new ModifiedValue<float>(1f);
        public ModifiedValue<float> FastTravelFuelConsumptionModifier = new ModifiedValue<float>(1f);

        public Type SerializationType => typeof(State);
        
        public event EventHandler<GearChanged> OnGearChanged;
        public event EventHandler<RudderAngleChangedArgs> RudderAngleChanged;
        public event EventHandler<ReachedTheArea> OnReachedArea;
        public event EventHandler<RotationChanged> OnRotationChanged;
        public event EventHandler<SteeringChanged> OnSteeringChanged;
        public event Action<Vector3> OnTeleport;
        public event Action<SystemsOfMeasurement.Mass> OnWeightChanged;
        public event Action<Vector3> OnTeleportEnd;
        public event Action<Vector3> OnBeforeTeleport;


        internal Vessel(Settings settings, CalendarFacade calendar, IGameDateTimeInfo gameDateTime)
        {
            _Settings = settings;
            _Calendar = calendar;
            _GameDateTime = gameDateTime;

            // Starting state: weight and crab pots come from Configuration, the weight limit comes
            // from Limits, and the boat rests at the origin in neutral.
            _State = new State
            {
                Weight = new SystemsOfMeasurement.Mass(_Settings.Configuration.Weight),
                MaxWeight = new SystemsOfMeasurement.Mass(_Settings.Limits.Weight),
                Speed = new SystemsOfMeasurement.Speed(0),
                Gear = 0,
                Position = Vector3.zero,
                Rotation = Quaternion.identity,
                CrabPots = new SystemsOfMeasurement.Trade(_Settings.Configuration.CrabPots)
            };
        }

        public SystemsOfMeasurement.Mass Weight
        {
            get
            {
                // Reading Weight also stores the result and raises OnWeightChanged with the
                // difference from the previous stored value, so every read can fire the event,
                // even with a zero delta.
                _State.Weight = RecalculateWeight();
                return _State.Weight;
            }
        }

        public SystemsOfMeasurement.Mass MaxWeight
        {
            get => _State.MaxWeight;
            set => _State.MaxWeight = value;
        }

        public SystemsOfMeasurement.Mass OverloadWeight
        {
            get
            {
                // Negative overload is clamped to zero: against a 1000 kg limit, 900 kg gives 0 kg
                // and 1200 kg gives 200 kg.
                var calculatedWeight = Weight - MaxWeight;
                return calculatedWeight.TotalKilograms > 0 ? calculatedWeight : SystemsOfMeasurement.Mass.FromKilograms(0);
            }
        }

        public SystemsOfMeasurement.Trade CrabPots => _State.CrabPots;

        /// <summary>
        /// Each pot adds the database's constant pot weight; for example, 10 pots at 50 kg each add
        /// 500 kg.
        /// </summary>
        public SystemsOfMeasurement.Mass CrabPotWeight => ScriptableObjectSingleton<GameDatabase>.Instance.Constants.CrabPotWeight * (double)_State.CrabPots.TotalUnits;

        /// <summary>
        /// The speed limit scales by the modifier's GetMax value, as CargoHold does for weight.
        /// </summary>
        public SystemsOfMeasurement.Speed MaximumSpeed => _Settings.Limits.Speed * (double)MaximumSpeedModifier.GetMax();
        public CargoHold CargoHold => _CargoHold;
        public FuelTank FuelTank => _FuelTank;
        public VesselGearbox Gearbox => _Gearbox;
        
        [ShowInInspector, ReadOnly]
        public Vector3 Position
        {
            get => _State.Position;
            internal set => _State.Position = value;
        }

        [ShowInInspector, ReadOnly]
        public SystemsOfMeasurement.Speed Speed
        {
            get => _State.Speed;
            internal set => _State.Speed = value;
        }

        [ShowInInspector, ReadOnly]
        public Quaternion Rotation
        {
            get => _State.Rotation;
            set
            {
                _State.Rotation = value;
                OnRotationChanged?.Invoke(this, new RotationChanged(_State.Rotation));
            }
        }

        public Vector3 Teleport
        {
            // Raises OnBeforeTeleport with the old position, then OnTeleportEnd with the new one;
            // the property has no getter.
            set
            {
                OnBeforeTeleport?.Invoke(Position);
                Position = value;
                OnTeleportEnd?.Invoke(Position);
            }
        }

        [ShowInInspector, ReadOnly]
        public int CurrentGear
        {
            get => _State.Gear;
            set
            {
                // The equality check uses the requested value before clamping. Out-of-range values
                // are clamped to the gearbox range: with three reverse and five forward gears,
                // setting 8 stores 5.
                if (_State.Gear == value) return;
                
                _State.Gear = Mathf.Clamp(value, -Gearbox.BackwardGearCount,Gearbox.ForwardGearCount);
                OnGearChanged?.Invoke(this, new GearChanged(_State.Gear));
            }

        }

        [ShowInInspector, ReadOnly]
        public float RudderAngle
        {
            get => _State.RudderAngle;
            set
            {
                // Mathf.Approximately keeps tiny float differences from raising an event, since
                // VesselComponent writes this value on every physics step.
                if (Mathf.Approximately(_State.RudderAngle, value)) return;
                _State.RudderAngle = value;

                RudderAngleChanged?.Invoke(this, new RudderAngleChangedArgs(_State.RudderAngle));
            }
        }

        public bool SteeringEnabled
        {
            get => _State.SteeringEnabled;
            set
            {
                if (_State.SteeringEnabled == value) return;
                _State.SteeringEnabled = value;

                OnSteeringChanged?.Invoke(this, new SteeringChanged(_State.SteeringEnabled));
            }
        }

        public SystemsOfMeasurement.Volume EvaluateFuelConsumption(float minutes, int gear)
        {
            Debug.LogWarning("todo: why (gear + 1): " + gear);
            // Example: at 2 L per minute in gear 2 with a modifier of 1, 30 minutes gives 2 × 3 ×
            // 30 = 180 L. This estimate applies FastTravelFuelConsumptionModifier's GetMin value,
            // which ConsumeFuel does not.
            return _Settings.FuelConsumption.ConsumptionPerMinute * (gear + 1) * FastTravelFuelConsumptionModifier.GetMin() * minutes;
        }

        public TimeSpan EvaluateTravelTimeOnFuel(SystemsOfMeasurement.Volume fuel, int gear)
        {
            Debug.LogWarning(
                $"todo: why (gear + 1)");
            // This is the inverse of EvaluateFuelConsumption: 180 L at 2 L per minute in gear 2
            // lasts 180 / 6 = 30 minutes.
            return TimeSpan.FromMinutes(
                fuel.TotalLiters / (_Settings.FuelConsumption.ConsumptionPerMinute.TotalLiters * (gear + 1) * FastTravelFuelConsumptionModifier.GetMin()));
        }

        /// <summary>
        /// Lets other code raise OnReachedArea on the vessel's behalf.
        /// </summary>
        public void InvokeReachedArea(ReachedTheArea.AreaType type)
        {
            OnReachedArea?.Invoke(this, new ReachedTheArea(type));
        }
        
        #region Interface implementations

        void IInitializable.Initialize()
        {
            SaveSystem.Register(this);
            // The task starts at the current game time and repeats every game minute, so
            // ConsumeFuel runs once per simulated minute.
            _FuelConsumptionTask = _Calendar.GameTaskManager.CreateTask().SetName("Vessel: Fuel Consumption").AddAction(ConsumeFuel).SetStartDateTime(_GameDateTime.Current).Repeat(TimeSpan.FromMinutes(1.0)).Schedule();
        }

        void IDisposable.Dispose()
        {
            // Removes the repeating fuel task created in Initialize, then leaves the save system.
            _Calendar.GameTaskManager.DisposeTask(_FuelConsumptionTask);

            SaveSystem.Unregister(this);
        }

        #endregion

        #region Utilities

        private SystemsOfMeasurement.Mass RecalculateWeight()
        {
            // Weight is the sum of fuel, cargo (with the crab multiplier already applied inside
            // CargoHold) and crab pots. The Configuration weight set in the constructor serves
            // only as the baseline for the first delta.
            var calculatedWeight = _FuelTank.CurrentWeight + _CargoHold.CurrentWeight + CrabPotWeight;
            var delta = calculatedWeight - _State.Weight;
            OnWeightChanged?.Invoke(delta);
            return calculatedWeight;
        }

        private void ConsumeFuel(DateTime invocationTime)
        {
            // No fuel is burned while the DutchHarbour scene is loaded.
            if (DeadliestCatchSceneManager.CurrentScene == DeadliestCatchSceneManager.Scenes.DutchHarbour)
                return;

            // Neutral and reverse burn the base rate; forward gear n burns n + 1 times it, so gear
            // 2 burns three times the base per minute.
            if (_State.Gear <= 0)
            {
                _FuelTank.Burn(_Settings.FuelConsumption.ConsumptionPerMinute);
                return;
            }
            
            _FuelTank.Burn(_Settings.FuelConsumption.ConsumptionPerMinute * (_State.Gear + 1));
            
        }
        #endregion

        #region Serialization
        IEntityState IEntity.State => _State;
        public EntityType Type => EntityType.Vessel;

        /// <summary>
        /// Swaps in the given state without raising any change events; the cast throws
        /// InvalidCastException for any other state type.
        /// </summary>
        public void Initialize(IEntityState state)
        {
            _State = (State)state;
        }

        [Serializable]

        [MessagePackObject(true)]
        internal sealed class State : IEntityState
        {
            public Vector3 Position;
            public Quaternion Rotation;
            public SystemsOfMeasurement.Mass Weight;
            public SystemsOfMeasurement.Mass MaxWeight;
            public SystemsOfMeasurement.Speed Speed;
            public SystemsOfMeasurement.Trade CrabPots;
            public byte[] CargoHold;
            public byte[] FuelTank;
            public int Gear;
            public float RudderAngle;
            public bool SteeringEnabled;

            /// <summary>
            /// Excluded from MessagePack output; it names Vessel as the owner of this state.
            /// </summary>
            [IgnoreMember]
            public Type EntityType => typeof(Vessel);
        }
        byte[] ISaveable.Serialize()
        {
            // The child parts are serialized into the state first, so one byte array carries the
            // whole vessel.
            _State.CargoHold = ((ISaveable)_CargoHold).Serialize();
            _State.FuelTank = ((ISaveable)_FuelTank).Serialize();
            return SaveSystem.Serialize(_State);
        }

        void ISaveable.Deserialize(byte[] bytes)
        {
            _State = SaveSystem.Deserialize<State>(bytes);
            // These assignments go through the setters. Rotation has no equality check, so it
            // raises OnRotationChanged with the loaded value. The gear and rudder setters compare
            // against the already-loaded state and return without events. The cargo hold and fuel
            // tank are then restored from their nested bytes.
            Position = _State.Position;
            Rotation = _State.Rotation;
            CurrentGear = _State.Gear;
            RudderAngle = _State.RudderAngle;
            ((ISaveable)_CargoHold).Deserialize(_State.CargoHold);
            ((ISaveable)_FuelTank).Deserialize(_State.FuelTank);
        }
        #endregion

        [Serializable]
        internal sealed class Settings
        {
            /// <summary>
            /// Configuration supplies starting values and Limits supplies caps, read in the
            /// constructor and in MaximumSpeed.
            /// </summary>
            public VesselConfiguration Configuration;
            public VesselConfiguration Limits;
            public FuelConsumptionSettings FuelConsumption;
            public VesselControllerGearBoxSettings GearboxSettings;
            public Multipliers.MultiplierPreset CrabWeightMultiplier;
        }


        #region Events

        public sealed class RotationChanged : GameEventArgs
        {
            public Quaternion Rotation { get; }

            public RotationChanged(Quaternion rotation)
            {
                Rotation = rotation;
            }
        }

        public sealed class GearChanged : GameEventArgs
        {
            public int Gear { get; }

            public GearChanged(int gear)
            {
                Gear = gear;
            }
        }

        public sealed class RudderAngleChangedArgs : GameEventArgs
        {
            public float Angle { get; }

            public RudderAngleChangedArgs(float angle)
            {
                Angle = angle;
            }
        }

        public sealed class ReachedTheArea : GameEventArgs
        {
            /// <summary>
            /// Default is the single area kind defined.
            /// </summary>
            public enum AreaType
            {
                Default
            }

            public AreaType Type { get; }

            public ReachedTheArea(AreaType type)
            {
                Type = type;
            }
        }

        public sealed class SteeringChanged : GameEventArgs
        {
            public bool IsActive { get; }

            public SteeringChanged(bool isActive)
            {
                IsActive = isActive;
            }
        }

        #endregion
    }
}
