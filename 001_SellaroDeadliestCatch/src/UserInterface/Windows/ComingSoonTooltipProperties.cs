/*
 * Panel properties holding one Camera reference. The constructor sets it, and TargetCamera reads
 * or replaces it; the serialized field still loads data saved under its earlier name.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    [Serializable]
    public sealed class ComingSoonTooltipProperties : PanelProperties
    {
        [SerializeField, FormerlySerializedAs("TargetCamera")]
        private Camera _TargetCamera;

        public Camera TargetCamera
        {
            get => _TargetCamera;
            set => _TargetCamera = value;
        }

        public ComingSoonTooltipProperties(Camera targetCamera)
        {
            _TargetCamera = targetCamera;
        }
    }
}
