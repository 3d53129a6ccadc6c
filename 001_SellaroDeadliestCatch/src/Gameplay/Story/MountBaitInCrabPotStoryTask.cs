using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на установку наживки в краболовку 
    /// </summary>
    [Serializable]
    public sealed class MountBaitInCrabPotStoryTask : StoryTask<CrabPot.CrabPot.BaitMounted>
    {
        /// <summary>
        /// Если TRUE игрок может использовать любую наживку, если False доступны только способные удерживать наживку.
        /// </summary>
        [SerializeField] private bool _AnyType;
    
        /// <summary>
        /// Предметы для удержания наживки
        /// </summary>
        [SerializeField, HideIf("_AnyType"), OnValueChanged("Validate")]
        private EntityTypeList _BaitHolderConstraint;
    
        /// <summary>
        /// То какую наживку игрок должен использовать
        /// <br/>По умолчанию - <see cref="EntityType.HerringBait"/>
        /// <br/><i><b>Важно: </b>игрок может использовать несколько разных типов наживок, но для окончания квеста нужно использовать нужную ;)</i>
        /// </summary>
        [SerializeField, ShowIf("_BaitHolderConstraint"), HideIf("_AnyType"), OnValueChanged("Validate")]
        private EntityType _BaitType;

        internal override void Notify(CrabPot.CrabPot.BaitMounted args)
        {
            // With _AnyType set, the bait type is ignored and the first mounted bait completes the
            // task.
            if (_AnyType)
            {
                Complete();
            }
            else if (_BaitType == args.BaitType)
            {
                Complete();
            }
        }

        /// <summary>
        /// Метод вызывается редактором при изменении объекта квеста в Unity Inspector.
        /// <br/><i>Сбрасывает наживку на значение по умолчанию, если выбранную нельзя удержать</i>
        /// </summary>
        [UsedImplicitly]
        private void Validate()
        {
            // Without a holder list there is nothing to check against, so the chosen bait is kept
            // as is.
            if (_BaitHolderConstraint == null)
                return;

            // A bait the holders cannot keep falls back to HerringBait, so the task never asks for
            // an impossible bait.
            if (!_BaitHolderConstraint.Includes(_BaitType))
                _BaitType = EntityType.HerringBait;
        }
    }
}
