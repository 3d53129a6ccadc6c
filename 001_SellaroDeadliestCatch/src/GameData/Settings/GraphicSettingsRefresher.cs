/*
 * Re-applies every graphics setting once, through the injected controller, when this component
 * starts.
 */
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.Settings
{
    public sealed class GraphicSettingsRefresher : UnityEngine.MonoBehaviour
    {
        [Inject] private GraphicsSettingsController _GraphicsSettingsController;

        private void Start()
        {
            _GraphicsSettingsController.Refresh();
        }
    }
}
