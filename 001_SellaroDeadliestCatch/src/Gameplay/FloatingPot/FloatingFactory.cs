/*
 * Instantiates the floating pot prefab through the container after binding the given crab pot, so
 * [Inject] CrabPot fields on the new object receive it.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Zenject;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.FloatingPot
{
	public class FloatingFactory : IFactory<CrabPot.CrabPot, FloatingPot>
	{
		private readonly DiContainer _Container;
		private readonly GameObject _Prefab;
		

		public FloatingFactory(DiContainer container, GameObject prefab)
		{
			_Container = container;
			_Prefab = prefab;
		}

		public FloatingPot Create(CrabPot.CrabPot crabPot)
		{
			// Unbinding first keeps exactly one CrabPot binding. The new binding stays in the
			// container after Create returns.
			_Container.Unbind<CrabPot.CrabPot>();
			_Container.BindInstance(crabPot);
			
			return _Container.InstantiatePrefabForComponent<FloatingPot>(_Prefab);
		}
	}
}
