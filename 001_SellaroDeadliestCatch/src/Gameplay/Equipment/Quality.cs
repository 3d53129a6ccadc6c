/*
 * Derives a four-step quality level from a Durability it owns and raises LevelChanged only when
 * that level changes. Each Durability.Changed event triggers a re-evaluation, so the level follows
 * durability without callers doing anything beyond changing durability.
 */
using System;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    [Serializable]
    public sealed class Quality
    {
        public sealed class LevelChangedArgs : GameEvents.GameEventArgs
        {
            public QualityLevel Level  { get; }

            public LevelChangedArgs(QualityLevel level)
            {
                Level = level;
            }
        }

        [ShowInInspector, ReadOnly]
        public QualityLevel Level
        {
            get { return _Level; }
            private set
            {
                if (_Level == value)
                {
                    return;
                }

                _Level = value;
                LevelChanged?.Invoke(this, new LevelChangedArgs(_Level));
            }
        }

        [ShowInInspector]
        public Durability Durability
        {
            // Falls back to a new full-durability instance when the field is null.
            get => _Durability ?? (_Durability = new Durability());
            private set => _Durability = value;
        }

        private QualityLevel _Level;
        private Durability _Durability;

        public event EventHandler<LevelChangedArgs> LevelChanged;

        public Quality(float durability)
        {
            Durability = new Durability(durability);
            Durability.Changed += DurabilityOnChanged;
            // Sets the starting level before any outside subscriber can exist. For example, a
            // starting durability of 0.3 yields Poor.
            UpdateQualityLevel();
        }

        public Quality() : this(float.MaxValue)
        {
        }

        ~Quality()
        {
            Durability.Changed -= DurabilityOnChanged;
        }

        /// <summary>
        /// Thresholds: 0.5 and above is Good, 0.25 up to 0.5 is Poor, anything above 0 is Bad, and
        /// exactly 0 is Damaged. For example, 0.3 gives Poor and 0.01 gives Bad.
        /// </summary>
        private QualityLevel Evaluate(float value)
        {
            if (value >= 0.5f)
            {
                return QualityLevel.Good;
            }

            if (value >= 0.25f)
            {
                return QualityLevel.Poor;
            }

            if (value > 0f)
            {
                return QualityLevel.Bad;
            }

            return QualityLevel.Damaged;
        }

        private void UpdateQualityLevel()
        {
            Level = Evaluate(Durability.Value);
        }

        private void DurabilityOnChanged(object sender, Durability.ChangedArgs args)
        {
            UpdateQualityLevel();
        }
    }
}
