using System;
using UnityEngine;

namespace Sellaro.Core
{
	public static class ComponentExtensions
	{
		/// <summary>
		/// The component of type T on the object, or null; T may be an interface.
		/// </summary>
		public static T Get<T>(this GameObject gameObject) => gameObject.GetComponent<T>();

		public static T Get<T>(this Component component) => component.GetComponent<T>();

		public static bool Includes(this LayerMask mask, int layer) => (mask.value & (1 << layer)) != 0;

		/// <summary>
		/// Adds the component with the object held inactive, so the initializer runs before its Awake
		/// and OnEnable.
		/// </summary>
		public static T AddComponent<T>(this GameObject gameObject, Action<T> initialize) where T : Component
		{
			bool active = gameObject.activeSelf;
			gameObject.SetActive(false);
			var component = gameObject.AddComponent<T>();
			initialize(component);
			gameObject.SetActive(active);
			return component;
		}
	}
}
