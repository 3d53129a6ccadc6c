/*
 * A debug toggle: each press of left Control shows or hides the management UI. Showing it frees
 * and reveals the cursor and pauses the game, and hiding it undoes all three.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement {
    public class Debug_CrewManagementUI : MonoBehaviour {
        [SerializeField]
        private GameObject _ManagementUI;

        void Update() {
            if (Input.GetKeyDown(KeyCode.LeftControl)) {
                ToggleUI();
            }
        }

        void ToggleUI() {
            if (_ManagementUI.activeSelf) {
                DisableUI();
                return;
            }

            EnableUI();
        }

        void EnableUI() {
            _ManagementUI.SetActive(true);
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            // A timeScale of 0 does not stop Update or key polling, so the toggle can still hide
            // the UI while the game is paused.
            Time.timeScale = 0.0f;
        }

        void DisableUI() {
            _ManagementUI.SetActive(false);
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            Time.timeScale = 1.0f;
        }
    }
}
