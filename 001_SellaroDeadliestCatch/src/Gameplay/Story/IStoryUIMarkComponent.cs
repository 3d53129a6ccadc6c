/*
 * Activates UI marks from read-only lists of active and highlighted entity types, and deactivates
 * them.
 */
using System.Collections.ObjectModel;

namespace  Sellaro.DeadliestCatch.Gameplay.Story
{
    public interface IStoryUIMarkComponent
    {
        void Activate(ReadOnlyCollection<EntityType> activeEntities, ReadOnlyCollection<EntityType> highlightedEntityTypes);
        void Deactivate();
    }
}
