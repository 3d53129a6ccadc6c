/*
 * Shows or hides a marker object when the story system highlights or stops highlighting this area.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class PlayerAreaMarker : MonoBehaviour, IStoryHighlightComponent
    {
        //    Private members
        [SerializeField] private GameObject _Marker;

        /// <summary>
        /// Implemented explicitly, so these methods can only be called through
        /// IStoryHighlightComponent.
        /// </summary>
        void IStoryHighlightComponent.ForceActive()
        {
            _Marker.SetActive(true);
        }

        void IStoryHighlightComponent.Deactivate()
        {
            _Marker.SetActive(false);
        }
    }
}
