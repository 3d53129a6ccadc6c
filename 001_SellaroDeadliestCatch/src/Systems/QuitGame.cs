/*
 * Forwards a quit request to Unity's Application.Quit, which ends the running player.
 */
namespace Sellaro.DeadliestCatch.Systems
{
	public static class QuitGame
	{
		public static void Quit() => UnityEngine.Application.Quit();
	}
}
