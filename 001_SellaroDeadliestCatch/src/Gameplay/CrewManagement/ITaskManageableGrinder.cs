/*
 * Grinder contract for crew tasks: events for bait ground and bait taken, and TryTakeBait, which
 * gives the bait as an IItem through an out parameter.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Interaction;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public interface ITaskManageableGrinder
    {
        public event EventHandler<Equipment.Grinder.BaitGround> OnBaitGround;
        public event EventHandler<Equipment.Grinder.BaitTaken> OnBaitTaken;
        public bool TryTakeBait(out IItem itemData);
    }
}
