using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Ship;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на установку передачи
    /// </summary>
    [Serializable]
    public sealed class SetGearStoryTask : StoryTask<Vessel.Vessel.GearChanged>
    {
        /// <summary>
        /// Набор возможных скоростей для передач на корабле
        /// </summary>
        [SerializeField] private VesselControllerGearBoxSettings _GearBox;
        
        /// <summary>
        /// На какой передаче должен быть корабль для успешного выполнения квеста
        /// </summary>
        [SerializeField, ShowIf("_GearBox"), OnValueChanged("ClampValue")] private int _Gear;

        /// <summary>
        /// {gear} in the description is replaced with the target gear number.
        /// </summary>
        public override string Description => base.Description.Replace("{gear}", _Gear.ToString());

        /// <summary>
        /// Метод вызывается редактором Unity при изменении объекта квеста в Unity Inspector.
        /// <br/><i>Требуется для валидации пользовательских данных, которые задаются непосредственно из Unity Inspector </i>
        /// </summary>
        [UsedImplicitly]
        private void ClampValue()
        {
            // Backward gears are negative and forward gears positive; with 2 backward and 5
            // forward the range is -2..5.
            _Gear = Mathf.Clamp(_Gear, -_GearBox.BackwardGearCount, _GearBox.ForwardGearCount);
        }

        internal override void Notify(Vessel.Vessel.GearChanged args)
        {
            // Without a gearbox setting the task never completes.
            if (_GearBox == null)
                return;
            
            if (args.Gear == _Gear)
                Complete();
        }
    }
}
