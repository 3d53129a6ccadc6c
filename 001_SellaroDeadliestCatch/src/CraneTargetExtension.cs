/*
 * Tells the player why the crane cannot pick up a crab pot by sending at most one notification.
 * Activate checks the pot's state in a fixed priority: open door, then bait, then buoys, then
 * crabs inside. It sends only the first match. SendNotification drops unassigned notifications and
 * ones with an empty message.
 */
using System;
using Sellaro.DeadliestCatch;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Presenters;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
[Serializable]
public class CraneTargetExtension : PresenterExtension
{
	[Inject]
	private WorldStates _WorldStates;

	[SerializeField]
	private CrabPotComponent _CrabPotComponent;

	[SerializeField]
	[BoxGroup("Notifications", true, false, 0)]
	private Notification _CrabPotDoorOpen;

	[SerializeField]
	[BoxGroup("Notifications", true, false, 0)]
	private Notification _CrabPotBaitMounted;

	[SerializeField]
	[BoxGroup("Notifications", true, false, 0)]
	private Notification _CrabPotBuoyMounted;

	[SerializeField]
	[BoxGroup("Notifications", true, false, 0)]
	private Notification _CrabPotContainsCrabs;

	[Inject]
	private Notifications _Notifications { get; set; }

	public override void Activate()
	{
		// Nothing is sent when the pot is pickable or the crane is not player-controlled. If the
		// pot is unpickable for none of the four listed reasons, no message appears either.
		if (!_CrabPotComponent.CanPick && _WorldStates.IsCraneControlledByPlayer)
		{
			if (_CrabPotComponent.DoorState == Sellaro.DeadliestCatch.Gameplay.CrabPot.CrabPot.DoorStateEnum.Open)
			{
				SendNotification(_CrabPotDoorOpen);
			}
			else if (_CrabPotComponent.BaitMounted)
			{
				SendNotification(_CrabPotBaitMounted);
			}
			else if (_CrabPotComponent.BuoysMounted)
			{
				SendNotification(_CrabPotBuoyMounted);
			}
			else if (_CrabPotComponent.Crabs.Count > 0)
			{
				SendNotification(_CrabPotContainsCrabs);
			}
		}
	}

	protected virtual void SendNotification(Notification notification)
	{
		if (!(notification == null) && !string.IsNullOrEmpty(notification.Message))
		{
			_Notifications.Send(notification);
		}
	}

	public override void Deactivate()
	{
	}
}
