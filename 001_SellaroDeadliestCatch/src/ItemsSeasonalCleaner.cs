/*
 * At each season start, removes worn-out items from the vessel, fridge, buoy basket and warehouse,
 * and removes worn-out crab pots. It may then stock the fridge with an emergency preset.
 * Initialize subscribes to SeasonStarted and Dispose unsubscribes, so cleaning runs only between
 * those calls. Each clear method first collects items whose Durability is zero or below and
 * removes them afterwards, so no collection changes while it is being enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems;
using UnityEngine;
using Zenject;

public class ItemsSeasonalCleaner : IInitializable, IDisposable
{
	[Inject]
	private Game _Game;

	[Inject(Id = StorageTypes.BuoyBasket)]
	private ItemsStorage _BuoyBasket { get; set; }

	[Inject(Id = StorageTypes.Fridge)]
	private ItemsStorage _Fridge { get; set; }

	[Inject(Id = StorageTypes.Warehouse)]
	private ItemsStorage _Warehouse { get; set; }

	[Inject]
	private ISeasonInfo _SeasonManagement;

	[Inject]
	private ISeasonCleanable _ItemsSystem;

	[Inject]
	private CrabPotSystem _CrabPotSystem;

	[Inject]
	private ObjectFactory _ObjectFactory;

	/// <summary>
	/// The preset's entries are created in the fridge when the player has neither fridge items nor
	/// money above _MoneyTreshold. Both fields are set only through the constructor.
	/// </summary>
	private StartingItemsPreset _EmergencyPreset;
	private float _MoneyTreshold;

	void IInitializable.Initialize()
	{
		_SeasonManagement.SeasonStarted += OnSeasonStarted;
	}

	void IDisposable.Dispose()
	{
		_SeasonManagement.SeasonStarted -= OnSeasonStarted;
	}

	private ItemsSeasonalCleaner(StartingItemsPreset endOfSeasonEmergencyPreset, float moneyTreshold)
	{
		_EmergencyPreset = endOfSeasonEmergencyPreset;
		_MoneyTreshold = moneyTreshold;
	}

	private void OnSeasonStarted(object sender, global::Sellaro.DeadliestCatch.GameData.Calendar.Season.StartedArgs args)
	{
		// Clearing runs before CreateEmergencyItems so the fridge check sees what is left after
		// worn-out items are gone.
		ClearDeck();
		ClearFridge();
		ClearBasket();
		ClearWarehouse();
		ClearCrabPots();
		CreateEmergencyItems();
	}

	private void CreateEmergencyItems()
	{
		// The fridge counts as empty only when every type list in it has no items, and an empty
		// dictionary also counts as empty.
		bool flag = _Fridge.Content.Values.Any((List<IItem> x) => x.Count > 0);
		// The comparison is strictly greater. With a threshold of 500 and exactly 500 dollars,
		// flag2 is false, so an empty fridge still gets the emergency items.
		bool flag2 = _Game.Money.TotalUnitedStatesDollars > _MoneyTreshold;
		if (!flag && !flag2)
		{
			foreach (StartingItemsPreset.Entry entry in _EmergencyPreset.Entries)
			{
				// Each entry yields one item, built by the factory from its State and offered to
				// the fridge.
				IItem item = _ObjectFactory.Create<IItem>(entry.State);
				_Fridge.TryPut(item);
			}
		}
	}

	private void ClearDeck()
	{
		List<IDeteriorable> list = new List<IDeteriorable>();
		List<IDurableEquipment> list2 = new List<IDurableEquipment>();
		foreach (Sellaro.DeadliestCatch.Systems.Entities.IEntity entity in _ItemsSystem.Vessel)
		{
			// An entity that implements both IDeteriorable and IDurableEquipment is judged only
			// through IDeteriorable, because the else-if branch is skipped for it.
			if (entity is IDeteriorable)
			{
				IDeteriorable deteriorable = entity as IDeteriorable;
				if (deteriorable.Durability <= 0f)
				{
					list.Add(deteriorable);
				}
			}
			else if (entity is IDurableEquipment)
			{
				IDurableEquipment durableEquipment = entity as IDurableEquipment;
				if (durableEquipment.Durability <= 0f)
				{
					list2.Add(durableEquipment);
				}
			}
		}
		foreach (IDeteriorable item in list)
		{
			// Removal waits until the loop ends because Vessel is enumerated above. Items from
			// both lists are passed as IItem.
			_ItemsSystem.Vessel.Remove(item as IItem);
		}
		foreach (IDurableEquipment item2 in list2)
		{
			_ItemsSystem.Vessel.Remove(item2 as IItem);
		}
	}

	private void ClearFridge()
	{
		List<IDeteriorable> list = new List<IDeteriorable>();
		List<IDurableEquipment> list2 = new List<IDurableEquipment>();
		foreach (KeyValuePair<EntityType, List<IItem>> item2 in _Fridge.Content)
		{
			foreach (IItem item3 in item2.Value)
			{
				if (item3 is IDeteriorable)
				{
					IDeteriorable deteriorable = item3 as IDeteriorable;
					if (deteriorable.Durability <= 0f)
					{
						list.Add(deteriorable);
					}
				}
				else if (item3 is IDurableEquipment)
				{
					IDurableEquipment durableEquipment = item3 as IDurableEquipment;
					if (durableEquipment.Durability <= 0f)
					{
						list2.Add(durableEquipment);
					}
				}
			}
		}
		foreach (IDeteriorable item in list)
		{
			// Items are looked up again by their Type key, so each removed item must still be
			// listed under the EntityType it was collected from.
			_Fridge.Content[item.Type].Remove(item as IItem);
		}
		foreach (IDurableEquipment item4 in list2)
		{
			_Fridge.Content[item4.Type].Remove(item4 as IItem);
		}
	}

	/// <summary>
	/// Uses the same two-pass pattern as ClearFridge, applied to the buoy basket storage.
	/// </summary>
	private void ClearBasket()
	{
		List<IDeteriorable> list = new List<IDeteriorable>();
		List<IDurableEquipment> list2 = new List<IDurableEquipment>();
		foreach (KeyValuePair<EntityType, List<IItem>> item2 in _BuoyBasket.Content)
		{
			foreach (IItem item3 in item2.Value)
			{
				if (item3 is IDeteriorable)
				{
					IDeteriorable deteriorable = item3 as IDeteriorable;
					if (deteriorable.Durability <= 0f)
					{
						list.Add(deteriorable);
					}
				}
				else if (item3 is IDurableEquipment)
				{
					IDurableEquipment durableEquipment = item3 as IDurableEquipment;
					if (durableEquipment.Durability <= 0f)
					{
						list2.Add(durableEquipment);
					}
				}
			}
		}
		foreach (IDeteriorable item in list)
		{
			_BuoyBasket.Content[item.Type].Remove(item as IItem);
		}
		foreach (IDurableEquipment item4 in list2)
		{
			_BuoyBasket.Content[item4.Type].Remove(item4 as IItem);
		}
	}

	private void ClearWarehouse()
	{
		List<IDeteriorable> list = new List<IDeteriorable>();
		List<IDurableEquipment> list2 = new List<IDurableEquipment>();
		foreach (KeyValuePair<EntityType, List<IItem>> item2 in _Warehouse.Content)
		{
			foreach (IItem item3 in item2.Value)
			{
				if (item3 is IDeteriorable)
				{
					IDeteriorable deteriorable = item3 as IDeteriorable;
					if (deteriorable.Durability <= 0f)
					{
						list.Add(deteriorable);
					}
				}
				else if (item3 is IDurableEquipment)
				{
					IDurableEquipment durableEquipment = item3 as IDurableEquipment;
					if (durableEquipment.Durability <= 0f)
					{
						list2.Add(durableEquipment);
					}
				}
			}
		}
		foreach (IDeteriorable item in list)
		{
			_Warehouse.Content[item.Type].Remove(item as IItem);
		}
		foreach (IDurableEquipment item4 in list2)
		{
			_Warehouse.Content[item4.Type].Remove(item4 as IItem);
		}
	}

	private void ClearCrabPots()
	{
		List<IDeteriorable> list = new List<IDeteriorable>();
		foreach (CrabPot every in _CrabPotSystem.All)
		{
			// Null entries in the pot list are skipped, not checked.
			if (every != null)
			{
				IDeteriorable crabPot = every;
				if (crabPot.Durability <= 0f)
				{
					list.Add(crabPot);
				}
			}
		}
		foreach (IDeteriorable item in list)
		{
			CrabPot crabPot2 = item as CrabPot;
			// Pots are removed through CrabPotSystem after the loop, so All is not changed while
			// it is being enumerated.
			_CrabPotSystem.Remove(crabPot2);
		}
	}
}
