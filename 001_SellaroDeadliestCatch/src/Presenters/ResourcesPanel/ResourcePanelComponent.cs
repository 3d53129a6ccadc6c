/*
 * Signals a ResourcesPanel ShowMessage through MessageDispatcher with this component as sender
 * when ShowResources is called.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.UserInterface;
using Sellaro.Messages;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Presenters.ResourcesPanel
{
    public sealed class ResourcePanelComponent : MonoBehaviour
    {
        [UsedImplicitly]
        public void ShowResources()
        {
            MessageDispatcher.Signal(new UserInterface.ResourcesPanel.ShowMessage(), this);
        }
    }
}
