/*
 * Shows an item's name, an optional description and a durability readout that updates live.
 * OnPropertiesSet writes the name and description and starts a singleton MEC coroutine in the
 * SlowUpdate segment. Because of the Overwrite behavior, setting properties again replaces the
 * previous run held in the handle rather than adding a second one. That coroutine reads the
 * durability delegate on every tick, and both hiding the panel and removing listeners stop it.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using MEC;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public sealed class DescriptionPanel : Panel<DescriptionPanelProperties>
    {
        [Serializable]
        public sealed class ShowMessage
        {
            public DescriptionPanelProperties Properties;
        }

        [Serializable]
        public sealed class HideMessage
        {
        }

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private TextMeshProUGUI _EquipmentName;

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private TextMeshProUGUI _EquipmentDescription;

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private TextMeshProUGUI _EquipmentDurability;

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private GameObject _EquipmentDurabilityContent;

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private GameObject _EquipmentDescriptionContent;

        [SerializeField, FoldoutGroup("Settings/Durability"), TitleGroup("Settings")]
        private Gradient _DurabilityGradient;

        private CoroutineHandle _CoroutineHandle;

        protected override void OnPropertiesSet()
        {
            SetEquipmentName(Properties.EquipmentName);
            SetEquipmentDescription(Properties.EquipmentDescription);

            _CoroutineHandle = Timing.RunCoroutineSingleton(UpdateDurability(), _CoroutineHandle, Segment.SlowUpdate, SingletonBehavior.Overwrite);
        }

        protected override void RemoveListeners()
        {
            _CoroutineHandle.IsRunning = false;
        }

        protected override void OnHide()
        {
            _CoroutineHandle.IsRunning = false;
        }

        private void SetEquipmentName(string value)
        {
            _EquipmentName.text = value;
        }

        /// <summary>
        /// A null or empty description hides the whole block and leaves the old text in place.
        /// </summary>
        private void SetEquipmentDescription(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                _EquipmentDescriptionContent.SetActive(false);
                return;
            }

            _EquipmentDescription.text = value;
            _EquipmentDescriptionContent.SetActive(true);
        }

        /// <summary>
        /// A null delegate hides the durability block. Otherwise the delegate from Properties, the
        /// same one passed in, is called. The result is treated as a fraction: P0 shows 0.42 as 42
        /// percent in the current culture's format, and the gradient is sampled at 0.42 for the
        /// text color.
        /// </summary>
        private void SetEquipmentDurability(Func<float> value)
        {
            if (value == null)
            {
                _EquipmentDurabilityContent.SetActive(false);
                return;
            }

            var durability = Properties.EquipmentDurability();

            _EquipmentDurability.text = durability.ToString("P0");
            _EquipmentDurability.color = _DurabilityGradient.Evaluate(durability);

            _EquipmentDurabilityContent.SetActive(true);
        }

        /// <summary>
        /// The value is read again on every tick so that wear shows while the panel is open.
        /// </summary>
        private IEnumerator<float> UpdateDurability()
        {
            while (true)
            {
                SetEquipmentDurability(Properties.EquipmentDurability);
                yield return Timing.WaitForOneFrame;
            }
        }
    }
}
