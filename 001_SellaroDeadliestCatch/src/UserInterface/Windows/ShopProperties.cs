/*
 * Carries the data a shop window opens with: the storages whose items it lists, an exit callback,
 * and a UI camera that SetCamera sets separately after construction.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.Equipment;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	[Serializable]
	public sealed class ShopProperties : WindowProperties
	{
		public List<ItemsStorage> ItemsStorages => _ItemsStorages;
		public Camera UICam => _UICam;
		public readonly Action OnExitShopInteraction;
		
		/// <summary>
		/// FormerlySerializedAs lets data saved under the names ItemsStorages and UICam still load
		/// into these private fields.
		/// </summary>
		[SerializeField,FormerlySerializedAs("ItemsStorages")] private List<ItemsStorage> _ItemsStorages;
		[SerializeField,FormerlySerializedAs("UICam")] private Camera _UICam;
		
		public ShopProperties(Action onShopExitInteraction, List<ItemsStorage> itemsStorages)
		{
			_ItemsStorages = itemsStorages;
			OnExitShopInteraction += onShopExitInteraction;
		}

		public void SetCamera(Camera uiCamera)
		{
			_UICam = uiCamera;
		}
	}
}
