/*
 * Show sends an empty RadarPanel.ShowMessage signal through the Sellaro message system, for
 * whatever listens to it.
 */
using JetBrains.Annotations;
using Sellaro.Messages;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public class RadarComponent : MonoBehaviour, IMessageSender
    {
        public void Show()
        {
            this.Signal<RadarPanel.ShowMessage>();
        }
    }
}
