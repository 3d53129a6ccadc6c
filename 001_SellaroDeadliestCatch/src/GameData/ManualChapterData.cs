/*
 * Describes one chapter of the manual screen: a localized header, a prefab to display, and an
 * optional list of nested chapters of the same type, so chapters form a tree.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Localization;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/User Interface/Manual Screen Data")]
    public class ManualChapterData : ScriptableObject
    {
        [BoxGroup("Header")]
        [SerializeField]
        private localized_string _HeaderTerm;

        [BoxGroup("Content")]
        [SerializeField]
        private bool _HasSubscreens;

        [BoxGroup("Content")]
        [SerializeField, ShowIf("_HasSubscreens")]
        private List<ManualChapterData> _Subscreens;

        [BoxGroup("Screen prefab")]
        [SerializeField]
        private GameObject _ScreenPrefab;

        public localized_string HeaderTerm => _HeaderTerm;

        public List<ManualChapterData> Subscreens => _Subscreens;

        public GameObject ScreenPrefab => _ScreenPrefab;
    }
}
