/*
 * Holds reflection helpers. One finds every loaded type assignable to a given type. The other
 * copies member values from one object to another through the members of a chosen type.
 */
using System;
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Sellaro.Core
{
	internal static class CoreExtensions
	{
		/// <summary>
		/// Scans every assembly loaded in the current domain, so the result includes T itself and
		/// any abstract types or interfaces that derive from it.
		/// </summary>
		public static IEnumerable<Type> GetAllImplementationsOfInterface<T>()
		{
			var type = typeof(T);
			
			return AppDomain.CurrentDomain.GetAssemblies()
							.SelectMany(s => s.GetTypes())
							.Where(p => type.IsAssignableFrom(p));
		}
		
		/// <summary>
		/// Does nothing when either object is null. Writable, readable, non-obsolete properties are
		/// copied first, and each failing property is logged and skipped. Non-obsolete fields are
		/// copied next with no try/catch, so a field failure propagates.
		/// </summary>
		public static void Copy(object from, object to, Type type, BindingFlags flags)
		{
			if (from == null || to == null)
			{
				return;
			}
			
			PropertyInfo[] properties = type.GetProperties(flags);
			foreach (PropertyInfo property in properties)
			{
				if (property.CustomAttributes.Any(x => x.AttributeType == typeof(ObsoleteAttribute)))
				{
					continue;
				}

				if (!property.CanWrite)
				{
					continue;
				}

				if (!property.CanRead)
				{
					continue;
				}
				
				try
				{
					object value = property.GetValue(from);
					property.SetValue(to, value);
				}
				catch
				{
					Debug.LogWarning("[CoreExtensions.Copy] Couldn't copy: " + property.Name + " [" + property.PropertyType.Name + "]");
				}
			}

			FieldInfo[] fields = type.GetFields(flags);
			foreach (FieldInfo field in fields)
			{
				if (field.CustomAttributes.Any(x => x.AttributeType == typeof(ObsoleteAttribute)))
				{
					continue;
				}
				
				field.SetValue(to, field.GetValue(from));
			}
		}
		
		/// <summary>
		/// Uses the static type T rather than the runtime type. The default flags include
		/// non-public instance members, so private fields declared on T are copied as well.
		/// </summary>
		public static void Copy<T>(this T from, T to, BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy)
		{
			Copy(from, to, typeof(T), flags);
		}
	}
}
