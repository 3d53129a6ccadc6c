/*
 * Shows the vessel name from PlayerProfileData on a TextMeshPro label and renders the referenced
 * camera after each change. While enabled it listens to the asset's OnStateChanged event, and
 * OnEnable applies the current state right away so the label is correct without waiting for an
 * event. Each update sets text, font and color, then switches the outline and underlay shader
 * keywords on with their parameters or off.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;

using Sellaro.DeadliestCatch.GameData.CareerMode;

namespace Sellaro.DeadliestCatch
{
    public class VesselNameView : MonoBehaviour
    {
        /// <summary>
        /// Shader property IDs are resolved once for the type, so the SetColor and SetFloat calls
        /// below skip string lookups.
        /// </summary>
        private static readonly int _OutlineColor = Shader.PropertyToID("_OutlineColor");
        private static readonly int _OutlineWidth = Shader.PropertyToID("_OutlineWidth");

        private static readonly int _UnderlayDilate = Shader.PropertyToID("_UnderlayDilate");
        private static readonly int _UnderlayColor = Shader.PropertyToID("_UnderlayColor");
        private static readonly int _UnderlaySoftness = Shader.PropertyToID("_UnderlaySoftness");

        [SerializeField, BoxGroup("References")]
        private Camera _Camera;

        [SerializeField, BoxGroup("References")]
        private PlayerProfileData _Data;

        [SerializeField, BoxGroup("References")]
        private TextMeshProUGUI _VesselNameUI;

        private void OnEnable()
        {
            _Data.OnStateChanged += OnStateChanged;
            // Builds DataArgs from the same asset so the handler runs once with the current values
            // before any change is raised.
            OnStateChanged(_Data, new(_Data));
            _Camera.Render();
        }

        private void OnDisable()
        {
            _Data.OnStateChanged -= OnStateChanged;
        }

        private void OnStateChanged(object sender, PlayerProfileData.DataArgs args)
        {
            _VesselNameUI.text = args.Data.VesselName;
            // A null Font leaves the label's current font in place.
            if (args.Data.Font != null)
            {
                _VesselNameUI.font = args.Data.Font;
            }

            // Font color
            _VesselNameUI.color = args.Data.FontColor;

            // Outline
            if (_Data.OutlineToggle)
            {
                // fontMaterial gives this label its own material instance, so these keywords do
                // not touch other text using the font. Toggles, thickness and underlay values are
                // read from _Data, while the outline color comes from args.Data.
                _VesselNameUI.fontMaterial.EnableKeyword("OUTLINE_ON");
                _VesselNameUI.fontMaterial.SetColor(_OutlineColor, args.Data.OutlineColor);
                _VesselNameUI.fontMaterial.SetFloat(_OutlineWidth, _Data.OutlineThickness);
            }
            else
            {
                // When the toggle is off, only the keyword is cleared. The stored color and width
                // stay on the material until an enabled update overwrites them.
                if (_VesselNameUI.fontMaterial.IsKeywordEnabled("OUTLINE_ON"))
                {
                    _VesselNameUI.fontMaterial.DisableKeyword("OUTLINE_ON");
                }
            }

            // Underlay
            if (_Data.UnderlayToggle)
            {
                _VesselNameUI.fontMaterial.EnableKeyword("UNDERLAY_ON");
                _VesselNameUI.fontMaterial.SetColor(_UnderlayColor, _Data.UnderlayColor);
                _VesselNameUI.fontMaterial.SetFloat(_UnderlayDilate, _Data.UnderlayStrength);
                _VesselNameUI.fontMaterial.SetFloat(_UnderlaySoftness, _Data.UnderlaySoftness);
            }
            else
            {
                if (_VesselNameUI.fontMaterial.IsKeywordEnabled("UNDERLAY_ON"))
                {
                    _VesselNameUI.fontMaterial.DisableKeyword("UNDERLAY_ON");
                }
            }

            // Render() is called after every change so the camera's output shows the new text and
            // material settings at once.
            _Camera.Render();
        }
    }
}
