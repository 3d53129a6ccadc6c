using System;
using System.Linq;
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.Interaction.Interactions;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на то чтобы взять предмет
    /// </summary>
    [Serializable] 
    public sealed class PickupItemStoryTask : StoryTask<ItemGrabbedArgs>
    {
        /// <summary>
        /// Какие предметы способны будет держать в руках игрок
        /// </summary>
        [SerializeField, OnValueChanged("OnValidate")] private EntityTypeList _PlayerHandAcceptableTypes;
        
        /// <summary>
        /// Предмет который игрок должен взять чтобы квест засчитался
        /// <br/><i>Работает только если <see cref="_PlayerHandAcceptableTypes"/> не равен NULL</i>
        /// </summary>
        [SerializeField, ShowIf("_PlayerHandAcceptableTypes"), OnValueChanged("OnValidate")]
        private EntityType _ItemType;

        internal override void Notify(ItemGrabbedArgs args)
        {
            // The grabbed item's type is compared only when a hand list is set; otherwise
            // any pickup completes the task.
            if (_PlayerHandAcceptableTypes == null || args.Item.Type == _ItemType)
                Complete();
        }

        /// <summary>
        /// Метод вызывается редактором Unity при изменении объекта квеста в Unity Inspector.
        /// <br/><i>Требуется для валидации пользовательских данных, которые задаются непосредственно из Unity Inspector </i>
        /// </summary>
        [UsedImplicitly]
        private void OnValidate()
        {
            // The item is reset only when a hand list exists and lacks it; First throws if that
            // list has no descriptors.
            if (_PlayerHandAcceptableTypes != null &&
                !_PlayerHandAcceptableTypes.Includes(_ItemType))
            {
                _ItemType = _PlayerHandAcceptableTypes.Descriptors.First();
            }
        }
    }
}
