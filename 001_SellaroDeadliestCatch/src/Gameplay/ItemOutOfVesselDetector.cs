/*
 * Runs only in the tutorial, as a trigger volume that catches entities leaving the vessel. A crab
 * container is put back at a fixed local position. Any other entity goes to the first storage
 * whose preset constraints include its type, checked in the order fridge, warehouse, buoy basket.
 * Each case sends one shared notification filled with the item's name key and the storage's header
 * key. Colliders with no entity component, and types that no preset accepts, are ignored.
 */
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sellaro.DeadliestCatch.GameData.Database;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.Core;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class ItemOutOfVesselDetector : MonoBehaviour
	{
		[SerializeField] private Vector3 _CrabContainerSpawnPosition = default;
		[SerializeField] private DynamicNotification _ItemOutOfVessel = default;
		[Inject] private InitialValues _InitialValues = default;
		[Inject(Id = StorageTypes.Fridge)]
		private ItemsStorage _Fridge = default;
		[Inject(Id = StorageTypes.Warehouse)]
		private ItemsStorage _Warehouse = default;
		[Inject(Id = StorageTypes.BuoyBasket)]
		private ItemsStorage _BuoyBasket = default;
		[Inject] private Sellaro.DeadliestCatch.GameData.Notifications.Notifications _Notifications = default;

		private StoragePreset _FridgePreset = default;
		private StoragePreset _WarehousePreset = default;
		private StoragePreset _BuoyBasketPreset = default;
		private ItemsDatabase _ItemsDatabase = default;

		private void Start()
		{
			// Outside the tutorial the object is destroyed. Unity delays destruction until after
			// the current update loop, so the lookups below still run.
			if (!_InitialValues.IsTutorial) Destroy(gameObject);
			// Each storage preset is looked up once from the database's story storages and kept
			// for the trigger checks.
			_FridgePreset = ScriptableObjectSingleton<GameDatabase>.Instance.StoryStorages
			                                                        .QueryPresetWithType(StorageTypes.Fridge);
			_WarehousePreset = ScriptableObjectSingleton<GameDatabase>.Instance.StoryStorages
			                                                          .QueryPresetWithType(StorageTypes.Warehouse);
			_BuoyBasketPreset = ScriptableObjectSingleton<GameDatabase>.Instance.StoryStorages
			                                                           .QueryPresetWithType(StorageTypes.BuoyBasket);
			_ItemsDatabase = ScriptableObjectSingleton<GameDatabase>.Instance.Items;
		}

		private void OnTriggerEnter(Collider other)
		{
			IEntityComponent entityComponent = other.GetComponent<IEntityComponent>();
			if (entityComponent != null)
			{
				if (entityComponent.Entity.Type == EntityType.CrabContainer)
				{
					// The component is cast to MonoBehaviour to reach its transform. Its local
					// rotation is reset and it moves to the spawn position, relative to its
					// parent.
					Transform transformComponent = ((MonoBehaviour)entityComponent).transform;
					transformComponent.localRotation = Quaternion.identity;
					transformComponent.localPosition = _CrabContainerSpawnPosition;
					// The crab container's notification uses the item's translation key and a
					// fixed building-vessel key as the storage name.
					SendNotification(_ItemsDatabase.QueryPresetWithType(entityComponent.Entity.Type)
					                              .NameLocalizedString.TranslationKey
					               , "HARBOUR/BUILDING_VESSEL");
				}
				else if (_FridgePreset.Constraints.Includes(entityComponent.Entity.Type))
				{
					OnItemOutOfVessel(_Fridge, entityComponent); 
				}
				else if (_WarehousePreset.Constraints.Includes(entityComponent.Entity.Type))
				{
					OnItemOutOfVessel(_Warehouse, entityComponent);
				}
				else if (_BuoyBasketPreset.Constraints.Includes(entityComponent.Entity.Type))
				{
					OnItemOutOfVessel(_BuoyBasket, entityComponent);
				}
			}
		}

		private void SendNotification(string itemName, string storageName)
		{
			// The same notification asset gets the item and storage parameters before each send.
			_ItemOutOfVessel.AddLocalizationParams(itemName, storageName);
			_Notifications.Send(_ItemOutOfVessel);
		}

		private void OnItemOutOfVessel(ItemsStorage storage, IEntityComponent entityComponent)
		{
			// The entity is passed to the storage as an IItem, and the notification names the item
			// and the storage's header.
			storage.Put(entityComponent.Entity as Gameplay.Interaction.IItem);
			string entityName = _ItemsDatabase.QueryPresetWithType(entityComponent.Entity.Type).NameLocalizedString.TranslationKey;
			string storageName = GetStorageNameByType(storage.Type);
			SendNotification(entityName, storageName);
		}

		/// <summary>
		/// Maps a storage type to its UI header translation key; Undefined and any unlisted value
		/// give an empty string.
		/// </summary>
		private string GetStorageNameByType(StorageTypes type)
		{
			switch (type)
			{
				case StorageTypes.Undefined:
					return string.Empty;
				case StorageTypes.BuoyBasket:
					return "UI/UI_STORAGE_WINDOW_BUOY_BASKET_HEADER";
				case StorageTypes.Fridge:
					return "UI/UI_STORAGE_WINDOW_FRIDGE_HEADER";
				case StorageTypes.Warehouse:
					return "UI/UI_STORAGE_WINDOW_WAREHOUSE_HEADER";
				default:
					return string.Empty;
			}
		}
	}
}
