/*
 * Turns the projector every frame to face the look target, using world up for its roll.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public class ProjectorAlignComponent : MonoBehaviour
    {
        [SerializeField] private Transform _LookTarget;
        [SerializeField] private Projector _Projector;
        
        private void Update()
        {
            _Projector.transform.LookAt(_LookTarget.position, Vector3.up);
        }
    }
}
