/*
 * Shows how much rope is left while a crab pot is pulled, as text and as a radial fill, and colors
 * the display by whether the pot was hit. OnPropertiesSet runs when new properties arrive: it sets
 * the hit or miss color and marker, and looks up the key label for the TrackingRecover action from
 * GameInput. Update then reads the rope data from Properties every frame, so Properties must be
 * set before the panel's first Update.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling;
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.DeadliestCatch.UserInterface.Panels;
using Rewired;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public class CrabPotPullingPanel : Panel<CrabPotPullingPanelProperties>
    {
        /// <summary>
        /// Message types carrying the panel's properties to show it, or nothing to hide it.
        /// </summary>
        [Serializable]
        public sealed class ShowMessage
        {
            public CrabPotPullingPanelProperties Properties;
        }

        [Serializable]
        public sealed class HideMessage
        {
        }

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private Image _RopeLengthCircle;

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private Image _CrabPotHitIndicator;

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private TextMeshProUGUI _RopeLenthLeft;

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private TextMeshProUGUI _KeyIcon;
        
        [SerializeField, FoldoutGroup("Settings/Panel"), TitleGroup("Settings")]
        private Color _CrabPotHitColor;

        [SerializeField, FoldoutGroup("Settings/Panel"), TitleGroup("Settings")]
        private Color _CrabPotMissColor;

        [SerializeField, FoldoutGroup("Settings/Panel"), TitleGroup("Settings")]
        private Sprite _CrabPotHitMarker;

        [SerializeField, FoldoutGroup("Settings/Panel"), TitleGroup("Settings")]
        private Sprite _CrabPotMissMarker;

        [UsedImplicitly, Inject]
        private GameInput _GameInput;

        /// <summary>
        /// Feet per meter, used for the Imperial display.
        /// </summary>
        private const float _MetersToFeet = 3.28084f;


        /// <summary>
        /// The rope data is read again each frame, so changes made elsewhere to RopeLengthData show
        /// up without new properties.
        /// </summary>
        private void Update()
        {
            _RopeLenthLeft.SetText(LengthToString(Properties.RopeLengthData.RopeLength));
            _RopeLengthCircle.fillAmount = Properties.RopeLengthData.NormalizedRopeLength;
        }

        protected override void OnPropertiesSet()
        {
            base.OnPropertiesSet();
            _KeyIcon.text = _GameInput.GetButtonString(InputConstants.Action.TrackingRecover);

            _RopeLengthCircle.color = Properties.CrabPotHit ? _CrabPotHitColor : _CrabPotMissColor;
            _CrabPotHitIndicator.sprite = Properties.CrabPotHit ? _CrabPotHitMarker : _CrabPotMissMarker;
        }

        /// <summary>
        /// Math.Round works on the float promoted to double and uses banker's rounding. With
        /// precision 0, 12.4 m shows as "12m" in Metric, and 12.4 × 3.28084 ≈ 40.68 shows as "41ft"
        /// in Imperial. Any system other than Metric falls through to feet.
        /// </summary>
        private string LengthToString(float lengthMeters, int precision = 0)
        {
            switch (SystemsOfMeasurement.CurrentSystem)
            {
                case SystemOfMeasurement.Metric: return Math.Round(lengthMeters, precision) + "m";
                case SystemOfMeasurement.Imperial:
                default: return Math.Round(lengthMeters * _MetersToFeet, precision) + "ft";
            }
        }
    }
}
