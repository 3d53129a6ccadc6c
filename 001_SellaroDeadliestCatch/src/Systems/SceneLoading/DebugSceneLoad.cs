/*
 * Public entry points for UI buttons or debug hooks that forward to the scene manager or quit the
 * application. NewHarbor and DutchHarbor make the same call, as do NewVessel and CrabVessel. Each
 * load is subject to the scene manager's one-load-at-a-time check.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.SceneLoading
{
    public class DebugSceneLoad : MonoBehaviour
    {
        [Inject] public DeadliestCatchSceneManager SceneManager;

        public void NewHarbor()
        {
            SceneManager.LoadDutchHarbor();
        }

        public void NewVessel()
        {
            SceneManager.LoadCrabVessel();
        }

        public void Exit()
        {
            Application.Quit();
        }

        public void MainMenu()
        {
            SceneManager.LoadMainMenu();
        }

        public void CrabVessel()
        {
            SceneManager.LoadCrabVessel();
        }

        public void DutchHarbor()
        {
            SceneManager.LoadDutchHarbor();
        }
    }
}
