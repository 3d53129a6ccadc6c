/*
 * Turns a click on the world map into a fast-travel request. The pointer's screen position goes
 * through WorldMap to UI space and then to world space, and the result is signalled as a
 * FastTravelMessage with no marker. The Active setter only toggles the GameObject, and an inactive
 * object receives no clicks.
 */
#region Usings

using Sellaro.DeadliestCatch.GameData.WorldMap;
using Sellaro.Messages;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class StoryWorldMapTracker : MonoBehaviour, IPointerClickHandler, IMessageSender
    {
        #region Public Properties

        public bool Active
        {
            set => gameObject.SetActive(value);
        }

        #endregion


        #region Public Methods

        public void OnPointerClick(PointerEventData eventData)
        {
            var message = MessageDispatcher.Allocate<FastTravelMessage>();
            message.TravelPosition = ConvertScreenPositionToWorldSpace(eventData.position);
            message.Marker = FastTravelMessage.MarkerType.None;

            this.Signal(message);
        }

        #endregion


        #region Private Methods

        private Vector3 ConvertScreenPositionToWorldSpace(Vector3 screenPos)
        {
            var uiPos = _WorldMap.ScreenToUISpace(screenPos);
            var worldPos = _WorldMap.UIToWorldSpace(uiPos);
            // Height is set to 0: a world point (12, 5, -3) becomes (12, 0, -3).
            return new Vector3(worldPos.x, 0, worldPos.z);
        }

        #endregion


        #region Private Fields

        [Inject]
        private WorldMap _WorldMap;

        #endregion
    }
}
