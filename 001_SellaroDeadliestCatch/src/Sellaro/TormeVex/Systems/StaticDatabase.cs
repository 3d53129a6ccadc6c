/*
 * Answers whether a game object is flagged static, using a serialized list of object and flag
 * pairs. The first query builds a dictionary from that list, and later queries only look it up. A
 * null object, or one missing from the list, counts as not static.
 */
using Sellaro.Core;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.TormeVex.Systems
{
	public sealed class StaticDatabase : MonoSingleton<StaticDatabase>
	{
		[Serializable]
		private sealed class Entry
		{
			public GameObject GameObject;
			public bool IsStatic;
		}

		[SerializeField, ReadOnly]
		private List<Entry> _Entries;
		private Dictionary<GameObject, bool> _EntriesMapping;
		
		public bool IsStatic(GameObject obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (_EntriesMapping == null)
			{
				Initialize();
			}
			if (_EntriesMapping.TryGetValue(obj, out bool isStatic))
			{
				return isStatic;
			}
			return false;
		}
		private void Initialize()
		{
			_EntriesMapping = new Dictionary<GameObject, bool>(_Entries.Count);
			foreach (var entry in _Entries)
			{
				// Entries whose object was never set or has been destroyed are left out; a second
				// entry for the same object makes Add throw.
				if (entry.GameObject == null)
				{
					continue;
				}
				_EntriesMapping.Add(entry.GameObject, entry.IsStatic);
			}
		}
	}
}
