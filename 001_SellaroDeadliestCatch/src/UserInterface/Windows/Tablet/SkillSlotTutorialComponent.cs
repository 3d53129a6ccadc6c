/*
 * Lets the story system lock or unlock a skill slot by entity type. Activate clears the slot's
 * ExternalLock when its serialized EntityType is among the active entities, and sets it otherwise.
 */
using System.Collections.ObjectModel;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    [RequireComponent(typeof(SkillSlotComponent))]
    public class SkillSlotTutorialComponent : MonoBehaviour, IStoryUIMarkComponent
    {
        // DATA

        [SerializeField] private EntityType _EntityType;
        
        // CACHE

        private SkillSlotComponent _SkillSlotComponent;
        
        // PROPERTIES

        private SkillSlotComponent SkillSlot
        {
            get
            {
                // The component is fetched lazily as well as in Awake, so Activate works even if
                // it is called before Awake; RequireComponent keeps a SkillSlotComponent on the
                // same object.
                if (_SkillSlotComponent == null)
                {
                    _SkillSlotComponent = GetComponent<SkillSlotComponent>();
                }

                return _SkillSlotComponent;
            }
        }

        private void Awake()
        {
            _SkillSlotComponent = GetComponent<SkillSlotComponent>();
        }

        public void Activate(ReadOnlyCollection<EntityType> activeEntities, ReadOnlyCollection<EntityType> highlightedEntityTypes)
        {
            // The new lock state shows only once the slot's next Refresh runs.
            if (activeEntities.Contains(_EntityType))
            {
                SkillSlot.ExternalLock = false;
            }
            else
            {
                SkillSlot.ExternalLock = true;
            }
        }

        public void Deactivate()
        {
        }
    }
}
