/*
 * Holds a list of localized first and last name pairs for crewmen. Each entry is labelled in the
 * inspector by its FullName. The list reaches code only as a read-only view.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Localization;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Crew/Create Crewmen Names")]
    public sealed class CrewmenNames : ScriptableObject
    {
        [Serializable]
        public sealed class CrewmanName
        {
            [VerticalGroup("Group", PaddingTop = -8)]
            [HideLabel]
            [Title("First Name", Bold = false)]
            [SerializeField]
            private localized_string _FirstName;

            [VerticalGroup("Group")]
            [HideLabel]
            [Title("Last Name", Bold = false)]
            [SerializeField]
            private localized_string _LastName;

            public string FirstName => _FirstName.Translation;
            public string LastName => _LastName.Translation;
            /// <summary>
            /// Joins the two translations with a single space, so an empty last name leaves a
            /// trailing space.
            /// </summary>
            public string FullName => FirstName + " " + LastName;
        }

        private const string _GeneralInfoGroup = "General Info";

        [BoxGroup(_GeneralInfoGroup)]
        [ListDrawerSettings(ListElementLabelName = "FullName")]
        [SerializeField]
        private List<CrewmanName> _Collection;

        /// <summary>
        /// Each call wraps the live list in a new read-only view, so later edits to the list show
        /// through it.
        /// </summary>
        public IReadOnlyList<CrewmanName> Collection => _Collection.AsReadOnly();
    }
}
