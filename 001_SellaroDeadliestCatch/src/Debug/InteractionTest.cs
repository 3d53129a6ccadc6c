/*
 * Casts a ray from the main camera through the mouse position every frame and passes it to the
 * injected interaction ray, with a range of 20 units.
 */
using Sellaro.DeadliestCatch.Systems.Interaction;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Debug
{
    public class InteractionTest : MonoBehaviour
    {
        [Inject] private InteractionRay _InteractionRay;

        private float _RayDistance = 20f;

        private void Update()
        {
            // Camera.main must exist, or this line throws on each frame.
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            _InteractionRay.UseInteractionRay(ray.origin, ray.direction, _RayDistance);
        }
    }
}
