/*
 * Works with Rewired player 0. It logs the name of every action whose button goes down each
 * Update. It also has UI handlers that switch the active controller maps to a single category:
 * character, ship or crane.
 */
using Sellaro.Core;
using Sellaro.DeadliestCatch.Systems.Input;
using Rewired;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Debug
{
    public class InputTest : MonoBehaviour
    {
        private Player _Player;

        [UsedInInspector]
        public void OnPlayerButtonClick()
        {
            // Disabling all maps first and then enabling one category leaves only that category's
            // maps active.
            _Player.controllers.maps.SetAllMapsEnabled(false);
            _Player.controllers.maps.SetMapsEnabled(true, (int)GameInput.MapCategory.Character);
        }

        [UsedInInspector]
        public void OnShipButtonClick()
        {
            _Player.controllers.maps.SetAllMapsEnabled(false);
            _Player.controllers.maps.SetMapsEnabled(true, (int)GameInput.MapCategory.Ship);
        }

        [UsedInInspector]
        public void OnCraneButtonClick()
        {
            _Player.controllers.maps.SetAllMapsEnabled(false);
            _Player.controllers.maps.SetMapsEnabled(true, (int)GameInput.MapCategory.Crane);
        }

        private void Awake()
        {
            // Awake takes the first Rewired player and registers a delegate that runs in the
            // Update loop for every input action event.
            _Player = ReInput.players.GetPlayer(0);
            _Player.AddInputEventDelegate(OnInputUpdate, UpdateLoopType.Update);
        }

        private void OnInputUpdate(InputActionEventData actionEventData)
        {
            if (actionEventData.GetButtonDown())
            {
                UnityEngine.Debug.Log(actionEventData.actionName);
            }
        }

       
    }
}
