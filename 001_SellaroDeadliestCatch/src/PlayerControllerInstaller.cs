/*
 * Binds one shared PlayerController to its own type and its interfaces in the container.
 */
using Zenject;

public class PlayerControllerInstaller : MonoInstaller
{
	public override void InstallBindings()
	{
		base.Container.BindInterfacesAndSelfTo<PlayerController>().AsSingle();
	}
}
