/*
 * Spawns one scene object per crewman of the injected crew when Start runs. For each one, the
 * factory builds the object, which is then placed and bound to its crewman. It is then parented
 * under the navigation root and registered with the transpose system. Crewmen and position slots
 * are paired by list index.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Systems.Transpose;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	public sealed class CrewInitializer : MonoBehaviour
	{
		[Serializable]
		private sealed class PositionTransform
		{
			public Transform Transform;
		}
	
		[SerializeField]
		private bool _TurnOffInitialization = true;
		
		[SerializeField]
		private List<PositionTransform> _PositionTransforms;
	
		[SerializeField]
		private TransposeSystem _TransposeSystem;

		[SerializeField]
		private Transform _NavigationAgentRoot;
	
		[Zenject.Inject, UsedImplicitly]
		private Crew _Crew;

		[Zenject.Inject, UsedImplicitly]
		private CrewmanComponent.Factory _Factory;

		private void Start()
		{
			// The serialized flag defaults to true, so nothing spawns until it is cleared in the
			// inspector; while it is set, only an error is logged.
			if (_TurnOffInitialization)
			{
				Debug.LogError("Initialization is turned off.");
				return;
			}
		
			for (var i = 0; i < _Crew.Crewmen.Count; i++)
			{
				var crewman = _Crew.Crewmen[i];
				var component = _Factory.Create(crewman);

				// Slot i serves crewman i, so the list needs at least as many entries as the crew
				// has crewmen.
				var positionTransform = _PositionTransforms[i];
				Vector3 position = default;
				Quaternion rotation = default;

				// A crewman at exactly Vector3.zero counts as unplaced and goes to its slot, while
				// any other stored position is kept; for example, (0,0,0) becomes the slot
				// position and (2,0,5) stays. Rotation always comes from the slot.
				if (crewman.Position != Vector3.zero)
				{
					position = crewman.Position;
				}
				else
				{
					position = positionTransform.Transform.position;
				}
				
				rotation = positionTransform.Transform.rotation;

				var ourTransform = component.transform;
				ourTransform.position = position;
				ourTransform.rotation = rotation;
			
				// Binding must follow placement, because BindCrewman teleports the navigation
				// agent to the transform's current position.
				component.BindCrewman(crewman);

				component.transform.SetParent(_NavigationAgentRoot);

				_TransposeSystem.Add(component.gameObject,
				                     TransposeSystem.HierarchyMode.Recursive,
				                     TransposeSystem.AddMode.Matching);
			}
		}
	}
}
