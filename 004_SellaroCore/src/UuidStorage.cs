/*
 * Asset holding a generated id plus name, scene and component fields that are read-only in the
 * inspector.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using System;
namespace Sellaro.Core
{
	[Serializable]
	[CreateAssetMenu(menuName = "Sellaro/Uuid")]
	public class UuidStorage : ScriptableObject
	{
		[SerializeField, ReadOnly] string _Id;
		[SerializeField, ReadOnly] string _Name;
		[SerializeField, ReadOnly] string _Scene;
		[SerializeField, ReadOnly] Component _Component;

		string _Copy;

		public string Id => _Id;
		public string Name => _Name;
		public string Scene => _Scene;


        /// <summary>
        /// Unity calls Reset when the asset is created or reset; an empty id is refilled from the
        /// unserialized _Copy if set, otherwise a new GUID string is made and remembered.
        /// </summary>
        private void Reset()
        {
            if(string.IsNullOrEmpty(_Id))
            {
                if(!string.IsNullOrEmpty(_Copy))
                {
                    _Id = _Copy;
                    return;
                }
                _Id = Guid.NewGuid().ToString();
                _Copy = _Id;
            }
        }
    }
}
