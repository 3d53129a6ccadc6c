/*
 * Keeps an object in step with InfiniteWorld. It converts its position between global and local
 * coordinates, and it shifts its X and Z by each offset the world raises through OnTranslate.
 */
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch
{
	public sealed class InfiniteWorldElement : MonoBehaviour
	{
		[Inject]
		private InfiniteWorld _InfiniteWorld;

		private Transform _Transform;

		public Vector3 GlobalPosition => _InfiniteWorld.LocalToGlobal(transform.position);
		
		public void Set(Vector3 position)
		{
			_Transform.position = _InfiniteWorld.GlobalToLocal(position);
		}
		
		private void Awake()
		{
			_Transform = GetComponent<Transform>();
			
			// Unsubscribed again in OnDestroy, so a destroyed element is dropped from the event.
			_InfiniteWorld.OnTranslate += OnTranslate;
		}

		private void OnDestroy()
		{
			_InfiniteWorld.OnTranslate -= OnTranslate;
		}

		private void OnTranslate(object obj, InfiniteWorld.TranslateEvent args)
		{
			var position = _Transform.position;
			position.x += args.Offset.x;
			position.z += args.Offset.z;
			_Transform.position = position;
		}
	}
}
