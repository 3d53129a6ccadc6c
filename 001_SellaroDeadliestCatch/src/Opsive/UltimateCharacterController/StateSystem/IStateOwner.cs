using UnityEngine;

namespace Opsive.UltimateCharacterController.StateSystem
{
    /// <summary>
    /// Represents some object that processes states.
    /// </summary>
    public interface IStateOwner
    {
        /// <summary>
        /// Notifies callers when the state will change.
        /// </summary>
        void StateWillChange();

        /// <summary>
        /// Notifies callers when the state has changed.
        /// </summary>
        void StateChange();
    }
}
