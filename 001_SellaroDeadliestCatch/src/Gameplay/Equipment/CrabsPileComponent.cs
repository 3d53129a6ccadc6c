/*
 * Shows a CrabsPile in the scene. It follows the entity's crab events, parks each crab's object on
 * one of the preset positions, and writes its own transform back into the entity every frame.
 * Initialize rebinds to a new entity, places the pile from the saved pose and replays the existing
 * crabs as if they had just been added. DestroyInWater starts a five-second timer, after which the
 * entity is removed from the items system and the object is destroyed; OnDestroy then destroys
 * every crab object still listed.
 */
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Systems.Entities;
using MEC;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
	/// <summary>
	/// Entity Component implementation of IEntityComponent interface.
	/// </summary>

	public sealed class CrabsPileComponent : MonoBehaviour, IEntityComponent<CrabsPile>
	{
		[SerializeField]
		private Transform[] _Positions;

		[Sirenix.OdinInspector.ShowInInspector]
		private CrabsPile _Entity;

		private Transform _Transform;
		private CoroutineHandle _DestroyCoroutine;

		private int _CurrentIndex;
		internal List<CrabComponent> _Crabs;

		#region INJECTION

		[Inject]
		private CrabSpawner _CrabSpawner;

		#endregion INJECTION

		#region IEntityComponent

		IEntity IEntityComponent.Entity => _Entity;

		public CrabsPile Entity => _Entity;

		void IEntityComponent.Initialize(IEntity entity)
		{
			if (_Entity != null)
			{
				_Entity.OnCrabAdded -= OnCrabAdded;
				_Entity.OnCrabRemoved -= OnCrabRemoved;
			}

			_Entity = (CrabsPile)entity;
			_Entity.OnCrabAdded += OnCrabAdded;
			_Entity.OnCrabRemoved += OnCrabRemoved;

			_Transform = GetComponent<Transform>();
			_Transform.position = _Entity.PositionOnVessel;
			_Transform.rotation = _Entity.RotationOnVessel;

			// Slots fill from the last one downwards: with 4 positions the first crab goes to
			// index 3, the next to 2, then 1 and 0.
			_CurrentIndex = _Positions.Length - 1;
			_Crabs = new List<CrabComponent>();

			foreach (var crab in _Entity.Crabs)
			{
				OnCrabAdded(_Entity, new CrabsPile.Added(crab));
			}
		}

		void IEntityComponent.Dispose()
		{
			Destroy(gameObject);
		}

		#endregion IEntityComponent

		public void DestroyInWater()
		{
			// Killing the earlier handle first keeps at most one countdown running, so a repeat
			// call restarts the five seconds.
			Timing.KillCoroutines(_DestroyCoroutine);
			_DestroyCoroutine = Timing.RunCoroutine(PerformDestroyInWater());
		}

		public void StopDestroyInWater()
		{
			Timing.KillCoroutines(_DestroyCoroutine);
		}

		private void Update()
		{
			_Entity.PositionOnVessel = _Transform.position;
			_Entity.RotationOnVessel = _Transform.rotation;
		}

		private void OnDestroy()
		{
			Timing.KillCoroutines(_DestroyCoroutine);
			_Entity.OnCrabAdded -= OnCrabAdded;
			_Entity.OnCrabRemoved -= OnCrabRemoved;

			foreach (CrabComponent crabComponent in _Crabs)
			{
				Destroy(crabComponent.gameObject);
			}

			_Crabs.Clear();
		}

		#region EVENTS

		private void OnCrabAdded(object sender, CrabsPile.Added args)
		{
			var crab = args.Crab;

			CrabComponent crabComponent = crab.Component;

			// Reuses the crab's existing scene object when it has one, otherwise spawns a new one.
			if (crabComponent == null)
			{
				crabComponent = _CrabSpawner.CreateCrab(crab);
			}

			_Crabs.Add(crabComponent);

			// With the collider off and a kinematic, gravity-free body, the crab stays fixed to
			// its slot instead of being moved by physics.
			crabComponent.GetComponent<BoxCollider>().enabled = false;

			Rigidbody body = crabComponent.Rigidbody;
			body.isKinematic = true;
			body.useGravity = false;

			Transform crabTransform = crabComponent.transform;
			crabTransform.SetParent(_Positions[_CurrentIndex], false);
			crabTransform.localPosition = Vector3.zero;
			crabTransform.localRotation = Quaternion.identity;
			crabTransform.localScale = Vector3.one;

			_CurrentIndex--;
		}

		private void OnCrabRemoved(object sender, CrabsPile.Removed args)
		{
			var crab = args.Crab;
			var crabComponent = crab.Component;

			// Only forgets the crab object; it stays parented where it was, and the slot index
			// does not change.
			if (crabComponent != null)
			{
				_Crabs.Remove(crabComponent);
			}
		}

		private IEnumerator<float> PerformDestroyInWater()
		{
			yield return Timing.WaitForSeconds(5.0f);

			_Entity.Destroy();
			Destroy(gameObject);
		}

		#endregion EVENTS
	}
}
