/*
 * Unity component that raises its inspector-wired OnEnterBridge event whenever EnterBridge is
 * called.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Sellaro.DeadliestCatch.Gameplay.Ship
{
    public sealed class BridgeEntrance : MonoBehaviour
    {
        public UnityEvent OnEnterBridge;

        public void EnterBridge()
        {
            OnEnterBridge?.Invoke();
        }
    }
}
