/*
 * Fires OnActivate when the injected player comes within _Distance of this object and OnDeactivate
 * when the player leaves, checked every frame. _Activated makes each event fire only when the
 * in-range state changes, not on every frame the player stays in or out.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch
{
    public class PlayerProximity : MonoBehaviour
    {
        [SerializeField, BoxGroup("Settings")]
        private float _Distance = 5f;

        [SerializeField, BoxGroup("Events")]
        public UnityEvent OnActivate;

        [SerializeField, BoxGroup("Events")]
        public UnityEvent OnDeactivate;

        [Inject]
        private PlayerController _PlayerController;
        private Transform _Transform;
        private bool _Activated;

        private void Awake()
        {
            _Transform = GetComponent<Transform>();
        }

        private void OnEnable()
        {
            // Each enable starts from the deactivated state and announces it, so listeners begin
            // off until an Update finds the player in range.
            _Activated = false;
            OnDeactivate.Invoke();
        }

        private void Update()
        {
            // Comparing squared lengths avoids a square root. With the default 5, the player
            // counts as near below a squared distance of 25, so a player exactly 5 units away is
            // outside.
            bool playerInProximity = (_PlayerController.Position - _Transform.position).sqrMagnitude < _Distance * _Distance;
            if (playerInProximity)
            {
                if (playerInProximity && !_Activated)
                {
                    OnActivate.Invoke();
                    _Activated = true;
                }
            }
            else
            {
                if (_Activated)
                {
                    OnDeactivate.Invoke();
                    _Activated = false;
                }
            }
        }
    }
}
