/*
 * The attaching side: an IsUsed flag, attaching to an IWinchAttachable, and detaching with no
 * argument.
 */
using Sellaro.DeadliestCatch.Systems.Entities;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public interface IWinchAttacher
    {
        public bool IsUsed { get; }
        public bool TryAttach(IWinchAttachable target);
        public bool TryDetach();
    }
}
