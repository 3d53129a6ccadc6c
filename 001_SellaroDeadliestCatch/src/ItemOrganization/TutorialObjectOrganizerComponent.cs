/*
 * Forwards trigger events from extra box colliders to an ObjectOrganizerComponent during the
 * tutorial; outside the tutorial, Start destroys this component and those colliders.
 */
using Sellaro.DeadliestCatch.Gameplay;
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.ItemOrganization
{
	[Serializable]
	public class TutorialObjectOrganizerComponent : MonoBehaviour
	{
		[SerializeField]
		private ObjectOrganizerComponent _ObjectOrganizerComponent;
		[SerializeField]
		private List<BoxCollider> _BoxColliders;

		[Inject]
		private InitialValues _InitialValues;

		private void Start()
		{
			if(_InitialValues.IsTutorial)
			{
				return;
			}

			// Destroy takes effect at the end of the frame, so the collider loop below still runs.
			Destroy(this);

			foreach(var col in _BoxColliders)
			{
				Destroy(col);
			}
		}
	
		private void OnTriggerEnter(Collider other)
		{
			_ObjectOrganizerComponent.ObjectEnteredTrigger(other);
		}

		private void OnTriggerExit(Collider other)
		{
			_ObjectOrganizerComponent.ObjectExitedTrigger(other);
		}
	}
}
