/*
 * Opens the shop window, passing the injected list of item storages and a close callback that
 * raises OnShopClosedInteraction.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class ShopPresenter : MonoBehaviour, IMessageSender
    {
        public UnityEvent OnShopClosedInteraction;
        [InfoBox("Specify shop that you want to display in shop window.", InfoMessageType.Info)]
        [Inject] private List<ItemsStorage> _ItemsStorages;
        
        [UsedImplicitly]
        public void OpenShopWindow() {
            var message = this.Allocate<ShopWindow.ShowMessage>();
            message.Properties = new ShopProperties(OnShopClosedInteraction.Invoke, _ItemsStorages);
            this.Signal(message);
        }
    }
}
