/*
 * Turns its object every frame, in edit mode too, to share the camera's forward direction, using
 * the main camera when none is assigned.
 */
using MEC;
using UnityEngine;

namespace Sellaro.DeadliestCatch
{
    [ExecuteInEditMode]
    public sealed class FaceCamera : MonoBehaviour
    {
        [SerializeField] private Camera _Camera;

        private void Start()
        {
            if (_Camera == null)
                _Camera = Camera.main;
        }

        private void Update()
        {
            if (_Camera == null)
                return;
            
            transform.rotation = Quaternion.LookRotation(_Camera.transform.forward);
        }
    }
}
