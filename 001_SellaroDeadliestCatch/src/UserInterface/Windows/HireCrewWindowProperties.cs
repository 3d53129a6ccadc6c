/*
 * Serializable settings for the hire window: the crewmen to offer and a callback the window
 * invokes when it is disabled.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using UnityEngine.Serialization;

#pragma warning disable 649

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    [Serializable]
    public sealed class HireCrewWindowProperties : WindowProperties
    {
        [UnityEngine.SerializeField]
        [FormerlySerializedAs("AvailableCrewmen")]
        private List<CrewmanRuntimePreset> _AvailableCrewmen;

        public readonly Action OnInteractionExit;

        public List<CrewmanRuntimePreset> AvailableCrewmen => _AvailableCrewmen;

        public HireCrewWindowProperties(List<CrewmanRuntimePreset> availableCrewmen, Action onInteractionExit)
        {
            _AvailableCrewmen = availableCrewmen;
            // The field starts out null, so adding the callback here amounts to assigning it, and
            // a null argument leaves it null.
            OnInteractionExit += onInteractionExit;
        }
    }
}
