/*
 * Static lookups over every IUuid in loaded scenes, backed by a list rebuilt at most once per
 * frame. Find and GetIUuid refresh that list first, then scan it: Find compares the id in each
 * entry's UuidStorage, GetIUuid matches the exact Uuid instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
using JetBrains.Annotations;
using Sirenix.OdinInspector;

namespace Sellaro.Core
{
	/// <summary>
	/// ScriptableObject: system holding elements with Unique ID which is unchangeable. 
	/// </summary>
	[CreateAssetMenu(menuName = "Sellaro/UuidSystem")]
	public class UuidSystem : ScriptableObject
	{
		[PublicAPI]
        public static T Find<T>(string uuid) where T : Component
        {
            UpdateCache();
            // Entries without a storage are logged and skipped rather than stopping the search.
            var uuidInterface = GetAllIUuids().FirstOrDefault(x => 
            {
                if (x.Uuid.Storage == null)
                {
                    Debug.LogError(((Component)x).gameObject.name + " does not have Storage assigned");
                    return false;
                }
                return x.Uuid.Storage.Id == uuid;
            });
            if (uuidInterface == null)
            {
                // Throws instead of returning null when no entry matches.
                throw new InvalidDataException(uuid + " not found");
            }
            return (T)uuidInterface;
        }
        [PublicAPI]
        public static IUuid GetIUuid(Uuid uuid)
        {
            UpdateCache();
            return _CacheUuids.FirstOrDefault(x => x.Uuid == uuid);
        }

        [PublicAPI]
        public static List<IUuid> GetAllIUuids() => _CacheUuids;

		void OnEnable()
		{

		}


		static List<IUuid> _CacheUuids;
		static int _CacheFrame = -1;

		static void UpdateCache(bool force = false)
        {
			// Time.frameCount changes each frame, so repeated lookups within one frame reuse one
			// scene search unless force is set.
			if(_CacheFrame != Time.frameCount || force)
            {
				_CacheUuids = Hierarchy.FindAllInterfacesInScene<IUuid>(SceneSearch.Loaded).ToList();
				_CacheFrame = Time.frameCount;
            }
		}

		#region Inspector
		[FoldoutGroup("Settings")]
		[FolderPath]
		static string _Path = "Assets/Resources/Uuid/";
		#endregion

    }
}
