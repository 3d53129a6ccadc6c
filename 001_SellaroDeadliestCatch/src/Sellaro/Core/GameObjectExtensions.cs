/*
 * Checks RequireComponent attributes to decide whether removing a component type would break
 * another component on the same GameObject. TryDestroy destroys the component when nothing
 * requires its type. Otherwise it disables the component if it is a MonoBehaviour, logs a message,
 * and returns false.
 */
using System;
using UnityEngine;
using System.Linq;

namespace Sellaro.Core
{
	internal static class GameObjectExtensions
	{
		/// <summary>
		/// Only the first type slot of each RequireComponent attribute is checked. A match is when
		/// that type is the requirement or a base of it.
		/// </summary>
		public static bool Requires(Type obj, Type requirement)
		{
			return Attribute.IsDefined(obj, typeof(RequireComponent)) &&
			       Attribute.GetCustomAttributes(obj, typeof(RequireComponent))
				                .OfType<RequireComponent>()
				                .Any(rc => rc.m_Type0.IsAssignableFrom(requirement));
		}
		
		public static bool Requires<T>(this T component, Type requirement)
			where T : Component
		{
			return Requires(component.GetType(), requirement);
		}
		
		public static bool Requires<T, TU>(this T component, TU requirement)
			where T : Component
			where TU : Component
		{
			return Requires(component.GetType(), requirement.GetType());
		}
		
		/// <summary>
		/// Returns false as soon as any component on the GameObject, including the one being
		/// checked, declares a requirement on the type.
		/// </summary>
		public static bool CanDestroy(this GameObject gameObject, Type type)
		{
			Component[] components = gameObject.GetComponents<Component>();
			foreach (var c in components)
			{
				if (c.Requires(type))
				{
					return false;
				}
			}
			
			return true;
		}
		
		public static bool CanDestroy<T>(this GameObject gameObject)
		{
			return gameObject.CanDestroy(typeof(T));
		}

		public static bool TryDestroy<T>(this T component, bool logInfo = true)
			where T : Component
		{
			GameObject gameObject = component.gameObject;
			// CanDestroy<T> checks typeof(T), the static type of the argument, not
			// component.GetType().
			if (gameObject.CanDestroy<T>())
			{
				UnityEngine.Object.Destroy(component);
				return true;
			}
			else if (component is MonoBehaviour monoBehaviour)
			{
				// A component that has to stay is at least disabled when it is a MonoBehaviour;
				// other component kinds are left untouched.
				monoBehaviour.enabled = false;
			}

			Debug.Log("TryDestroy: component " + component.name + " [" + component.GetType().Name + "] of gameobject " + gameObject.name + " could not be destroyed.");
			return false;
		}
		
		public static bool TryDestroy<T>(this GameObject gameObject, T component, bool logInfo = true)
			where T : Component
		{
			return component.TryDestroy(logInfo);
		}
	}
}
