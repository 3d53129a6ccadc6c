/*
 * Binds the scene's PlayerProfileManager instance into the Zenject container so other classes can
 * inject it.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.CareerMode
{
	public sealed class PlayerProfileManagerInstaller : MonoInstaller
	{
		[SerializeField] PlayerProfileManager _PlayerProfileManager;

		public override void InstallBindings()
		{
			Container.BindInstance(_PlayerProfileManager);
		}
	}
}
