/*
 * Keeps the registered camera groups and tracks which one is current. Switching first clears every
 * priority in the previous group and then gives the new group's first camera the top priority.
 * Switching by type picks the first registered group with that type.
 */
using System.Collections.Generic;
using System.Linq;
using MEC;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.Messages;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.CameraManager
{
	public sealed class CameraManager : IMessageSender
	{
		public enum CameraGroupType
		{
			Character,
			ShipSteering,
			ShipConsole,
			DutchHarbor,
			CrabSorting,
			CraneSteering,
			GrapplingHookMinigame,
			CraneSteeringOutside
		}
		
		private readonly List<ICameraGroupComponent> _ICameraGroups = new List<ICameraGroupComponent>();

		private ICameraGroupComponent _CurrentCameraGroup;
		
		public void SetCurrentCameraGroup(ICameraGroupComponent cameraGroup)
		{
			_CurrentCameraGroup?.ResetPriorities();
			_CurrentCameraGroup = cameraGroup;
			// cameraGroup must not be null: the reset above still runs, and then this call throws.
			_CurrentCameraGroup.SetDefaultCamera();
		}

		public void NextCamera()
		{
			_CurrentCameraGroup?.NextCamera();
		}

		public void SetCurrentCameraGroup(CameraGroupType type)
		{
			if (_ICameraGroups.Any(x => x.Type == type))
			{
				SetCurrentCameraGroup(_ICameraGroups.First(x => x.Type == type));
				return;
			}

			// When no group matches, the call only logs and the current group stays as it was.
			Debug.Log("No camera group with Type: " + type);
		}

		internal void RegisterCameraGroup(ICameraGroupComponent group)
		{
			// Registering the same group twice is ignored, so repeated enable and disable cycles
			// keep one entry per group.
			if (_ICameraGroups.Contains(group))
			{
				return;
			}
			
			_ICameraGroups.Add(group);
		}

		internal void UnRegisterCameraGroup(ICameraGroupComponent group)
		{
			if (!_ICameraGroups.Contains(group))
			{
				return;
			}
			
			_ICameraGroups.Remove(group);
		}

		/// <summary>
		/// Signals the fade-out panel, waits 0.3 seconds on MEC, then switches groups the same way
		/// SetCurrentCameraGroup does.
		/// </summary>
		private IEnumerator<float> DoSetCurrentCameraGroup(ICameraGroupComponent cameraGroup)
		{
			MessageDispatcher.Signal(new ShowFadeOutPanel(), this, 0f);
			yield return Timing.WaitForSeconds(0.3f);
			_CurrentCameraGroup?.ResetPriorities();
			
			_CurrentCameraGroup = cameraGroup;
			_CurrentCameraGroup.SetDefaultCamera();
		}
	}
}
