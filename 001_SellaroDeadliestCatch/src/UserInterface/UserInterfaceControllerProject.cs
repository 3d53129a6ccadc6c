/*
 * Start creates a UI frame and opens nothing. The slots registered in OnEnable show
 * LoadingScreenPanel with the properties from ShowLoadingScreen, or hide it on HideLoadingScreen.
 */
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;

namespace Sellaro.DeadliestCatch.UserInterface
{
    public class UserInterfaceControllerProject : UserInterfaceController
    {
        private bool _DonReadMessageFirstTimeHax;

        void Start()
        {
            _UIFrame = _UISettings.CreateUIInstance();
        }

        void OnEnable()
        {
            MessageDispatcher.Register(this);
        }

        void OnDisable()
        {
            MessageDispatcher.Unregister(this);
        }

        [MessageSlot] void ShowLoadingScreen(ShowLoadingScreen message)
        {
            // The splash screen controller signals this message with a cursor-restoring callback
            // in its properties.
            _UIFrame.ShowPanel<LoadingScreenProperties>("LoadingScreenPanel", message.Properties);
        }

        [MessageSlot] void HideLoadingScreen(HideLoadingScreen message)
        {
            _UIFrame.HidePanel("LoadingScreenPanel");
        }
    }
}
