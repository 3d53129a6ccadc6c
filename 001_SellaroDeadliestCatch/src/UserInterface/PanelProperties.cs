using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// Base of every panel's properties; carries the panel's priority.
    /// </summary>
    [Serializable]
    public class PanelProperties : IPanelProperties
    {
        [SerializeField]
        private PanelPriority _Priority;

        public PanelPriority Priority
        {
            get => _Priority;
            set => _Priority = value;
        }
    }
}
