using System;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.SceneManagement;
using Sirenix.OdinInspector;

#if UNITY_EDITOR
using UnityEditor;
#endif

namespace Sellaro.DeadliestCatch.Systems.SceneLoading
{
	[Serializable]
	public sealed class SceneReference : ISerializationCallbackReceiver
	{
#if UNITY_EDITOR
		[SerializeField] [AssetsOnly] [Required] private SceneAsset _SceneAsset;
#endif
		[SerializeField, HideInTables] private string _ScenePath;

		public string ScenePath => _ScenePath;

		[UsedImplicitly]
		public void OnAfterDeserialize()
		{
#if UNITY_EDITOR
			_ScenePath = _SceneAsset != null ? AssetDatabase.GetAssetPath(_SceneAsset) : string.Empty;
#endif
		}

		[UsedImplicitly]
		public void OnBeforeSerialize()
		{
		}
	}
}
