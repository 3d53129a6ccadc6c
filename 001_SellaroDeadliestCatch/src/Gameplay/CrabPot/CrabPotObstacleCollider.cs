/*
 * Turns the pot's obstacle collider off while the pot sits on the ramp and on in every other world
 * state, following the injected pot's WorldStateChanged event from Awake until OnDestroy.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrabPot
{
    public sealed class CrabPotObstacleCollider : MonoBehaviour
    {
        [SerializeField] private Collider _ObstacleCollider;
        [Inject] private global::Sellaro.DeadliestCatch.Gameplay.CrabPot.CrabPot _CrabPot;

        private void Awake()
        {
            _CrabPot.OnWorldStateChanged += CrabPotOnWorldStateChanged;
            // Applies the current state at once, because the event only fires on later changes.
            CrabPotOnWorldStateChanged(this, new global::Sellaro.DeadliestCatch.Gameplay.CrabPot.CrabPot.WorldStateChanged(_CrabPot.WorldState));
        }

        private void OnDestroy()
        {
            _CrabPot.OnWorldStateChanged -= CrabPotOnWorldStateChanged;
        }

        private void CrabPotOnWorldStateChanged(object sender, global::Sellaro.DeadliestCatch.Gameplay.CrabPot.CrabPot.WorldStateChanged e)
        {
            _ObstacleCollider.enabled = e.WorldState != global::Sellaro.DeadliestCatch.Gameplay.CrabPot.CrabPot.WorldStateEnum.OnRamp;
        }
    }
}
