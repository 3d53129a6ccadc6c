/*
 * Stores one assignment's icon, type, localized name and an ordered list of localized subtask
 * names, with Odin attributes laying them out inside one borderless inspector box. Names are read
 * through localized_string.Translation on every access, so callers always get the text for the
 * language active at that moment rather than a cached copy.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Localization;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Gameplay/Crew Management/Assignment Definition")]
    public sealed class AssignmentDefinition : ScriptableObject
    {
        [Serializable]
        private sealed class SubTask
        {
            [HideLabel]
            [SerializeField]
            private localized_string _Name;

            public string Name => _Name.Translation;
        }

        /// <summary>
        /// The group path nests a vertical group inside the box group, so the icon, type, name and
        /// subtask fields stack in one column.
        /// </summary>
        private const string _GeneralInfoGroup = "General Info";
        private const string _VerticalInfoGroup = "General Info/Vertical";

        [HideLabel]
        [Title("Assignment Icon", Bold = false)]
        [BoxGroup(_GeneralInfoGroup, showLabel: false), VerticalGroup(_VerticalInfoGroup)]
        [SerializeField]
        private Sprite _Icon;

        [HideLabel]
        [Title("Assignment Type",Bold = false)]
        [BoxGroup(_GeneralInfoGroup, showLabel: false), VerticalGroup(_VerticalInfoGroup)]
        [SerializeField]
        private Assignments _Type;

        [HideLabel]
        [Title("Assignment Name", Bold = false)]
        [BoxGroup(_GeneralInfoGroup, showLabel: false), VerticalGroup(_VerticalInfoGroup, PaddingTop = -8)]
        [SerializeField]
        private localized_string _Name;

        [BoxGroup(_GeneralInfoGroup, showLabel: false), VerticalGroup(_VerticalInfoGroup)]
        [ListDrawerSettings(Expanded = true)]
        [SerializeField]
        private List<SubTask> _SubTasks;

        public Assignments Type => _Type;
        public Sprite Icon => _Icon;
        public string Name => _Name.Translation;
        /// <summary>
        /// Used together with the indexer to walk the subtasks by position, starting at zero and
        /// stopping before this count.
        /// </summary>
        public int SubTasksCount => _SubTasks.Count;
        /// <summary>
        /// Indexing outside zero to SubTasksCount minus one throws from the list.
        /// </summary>
        public string this[int index] => _SubTasks[index].Name;
    }
}
