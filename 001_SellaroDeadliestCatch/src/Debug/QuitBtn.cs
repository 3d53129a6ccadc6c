/*
 * Provides a method, meant for a UI button, that quits the application.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Debug
{
    public class QuitBtn : MonoBehaviour
    {
        public void Exit()
        {
            Application.Quit();
        }
    }
}
