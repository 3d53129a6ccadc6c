using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Debug
{

    /// <summary>
    /// Basic test for the character controller, moves the character to position and toggles its activity.
    /// </summary>
    public class CharacterControllerTEST : MonoBehaviour
    {
        [Inject]
        private Gameplay.Player.CharacterController _CharacterController;

        void Start()
        {
            _CharacterController.IsActive = true;
        }

        void Update()
        {

            //move to base
            if (Input.GetKeyDown(KeyCode.T))
            {
                // T moves the character to the world origin; E switches movement on and off.
                _CharacterController.MoveCharacterToPosition(Vector3.zero);
            }

            //toggle locomotion
            if (Input.GetKeyDown(KeyCode.E))
            {
                _CharacterController.IsActive = !_CharacterController.IsActive;
            }
        }
    }
}
