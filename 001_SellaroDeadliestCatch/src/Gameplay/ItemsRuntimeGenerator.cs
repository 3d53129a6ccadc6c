/*
 * Keeps one scene component for each entity in ItemsSystem. Initialize subscribes to Added and
 * Removed, then creates components for entities already in Vessel that are not yet tracked.
 * Removal disposes the tracked component and forgets it. Dispose only unsubscribes.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

namespace Sellaro.DeadliestCatch.Gameplay
{
	[Serializable]
	public sealed class ItemsRuntimeGenerator : IInitializable, IDisposable
	{
		private readonly ItemsSystem _ItemsSystem;
		private readonly GameObjectFactory _GameObjectFactory;

		[ShowInInspector]
		private readonly Dictionary<IEntity, IEntityComponent> _CreatedObjects;

		void IInitializable.Initialize()
		{
			_ItemsSystem.Added += ItemsSystemOnAdded;
			_ItemsSystem.Removed += ItemsSystemOnRemoved;

			foreach (var item in _ItemsSystem.Vessel)
			{
				// The ContainsKey check matters because ItemsSystemOnAdded uses Dictionary.Add,
				// which throws on a duplicate key.
				if (!_CreatedObjects.ContainsKey(item))
				{
					ItemsSystemOnAdded(this, new ItemsSystem.AddedArgs(item, null));
				}
			}

		}

		void IDisposable.Dispose()
		{
			_ItemsSystem.Added -= ItemsSystemOnAdded;
			_ItemsSystem.Removed -= ItemsSystemOnRemoved;
		}

		internal ItemsRuntimeGenerator(ItemsSystem itemsSystem, GameObjectFactory gameObjectFactory)
		{
			_ItemsSystem = itemsSystem;
			_GameObjectFactory = gameObjectFactory;
			_CreatedObjects = new Dictionary<IEntity, IEntityComponent>();
		}

		private void ItemsSystemOnAdded(object sender, ItemsSystem.AddedArgs args)
		{
			// A component supplied by the caller of ItemsSystem.Add is tracked as given. The
			// factory is used only when none is passed.
			var component = args.Component ?? _GameObjectFactory.Create(args.Item);
			_CreatedObjects.Add(args.Item, component);
		}

		private void ItemsSystemOnRemoved(object sender, ItemsSystem.RemovedArgs args)
		{
			// Entities with no tracked component are ignored, so removing one twice or removing an
			// unknown one does nothing.
			if (!_CreatedObjects.ContainsKey(args.Item))
			{
				return;
			}

			_CreatedObjects[args.Item].Dispose();
			_CreatedObjects.Remove(args.Item);
		}
	}
}
