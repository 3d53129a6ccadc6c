/*
 * Lets any component ask the shared static database whether its game object is flagged static.
 */
using Sellaro;
using UnityEngine;

namespace Sellaro.TormeVex.Systems
{
	public static class Extensions
	{
		public static bool IsStatic(this Component component)
		{
			return StaticDatabase.Instance.IsStatic(component.gameObject);
		}
	}
}
