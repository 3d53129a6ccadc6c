/*
 * A winch-attachable item that is also an entity and saveable, with attach, detach and restore
 * methods that each return a bool.
 */
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public interface IWinchAttachable : IItem, IEntity, ISaveable
    {
        public bool TryAttach();
        public bool TryDetach();
        public bool TryRestore();
    }
}
