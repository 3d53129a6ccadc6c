/*
 * One crewman row: it shows the bound crewman's avatar and name, a task line with its own color, a
 * grayscale level on the avatar and a selection scale tween. Name and avatar are written only in
 * Start and on each localization event while the row is enabled; Bind alone does not redraw them.
 * The grayscale level is written as a shader float on a per-row copy of the avatar material.
 */
using DG.Tweening;
using I2.Loc;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public sealed class CrewmanPanelComponent : MonoBehaviour
    {
        [SerializeField, BoxGroup(_ReferencesGroup)]
        private Image _CrewmanAvatar;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private TextMeshProUGUI _CrewmanName;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private TextMeshProUGUI _CurrentTask;

        [SerializeField, BoxGroup(_SettingsGroup)]
        private float _SelectionSizeMultiplier = 1.2f;

        [SerializeField, BoxGroup(_SettingsGroup)]
        private float _TweenDuration = 0.2f;

        private bool _IsSelected;
        private bool _HasOwnMaterial;
        private Tween _SelectionTween;

        private const string _ReferencesGroup = "References";
        private const string _SettingsGroup = "Settings";


        public Crewman Crewman { get; private set; }

        /// <summary>
        /// Write-only, and it ignores repeated values, so a tween starts only on a real change. The
        /// flag starts false, so the first set to true scales the avatar up.
        /// </summary>
        public bool IsSelected
        {
            set
            {
                if (_IsSelected == value)
                    return;

                _IsSelected = value;
                OnSelectionChanged(_IsSelected);
            }
        }


        public void Bind(Crewman crewman)
        {
            this.Crewman = crewman;
        }

        public void SetCurrentTask(string task, Color color)
        {
            _CurrentTask.text = task;
            _CurrentTask.color = color;
        }

        /// <summary>
        /// Maps the flag to 0 or 1 for the shader's _GrayScale property.
        /// </summary>
        public void SetAvatarEffect(bool grayScale)
        {
            float value = 0.0f;

            if (grayScale)
                value = 1.0f;

            // Writes to the avatar's material, which is first replaced with a private copy so the
            // gray level does not spread to other rows.
            EnsureOwnMaterial();
            _CrewmanAvatar.material.SetFloat("_GrayScale", value);
        }

        /// <summary>
        /// The flag limits copying to once per row; without it, each call would clone the material
        /// again.
        /// </summary>
        private void EnsureOwnMaterial()
        {
            if (_HasOwnMaterial)
                return;

            _CrewmanAvatar.material = Instantiate(_CrewmanAvatar.material);
            _HasOwnMaterial = true;
        }


        /// <summary>
        /// Subscribed only while enabled, so inactive rows are not redrawn on language changes.
        /// </summary>
        private void OnEnable()
        {
            LocalizationManager.OnLocalizeEvent += RefreshComponent;
        }

        private void Start()
        {
            RefreshComponent();
            // Runs after the first refresh; skipped if SetAvatarEffect already made the private copy.
            EnsureOwnMaterial();
        }

        private void OnDisable()
        {
            LocalizationManager.OnLocalizeEvent -= RefreshComponent;
        }

        private void RefreshComponent()
        {
            // Early exit.
            if (Crewman == null)
                return;

            _CrewmanAvatar.sprite = Crewman.Avatar;
            _CrewmanName.text = Crewman.FullName;
        }

        /// <summary>
        /// Kill(false) stops a running tween without jumping to its end, so the new tween starts
        /// from the current scale. The target is 1, or the multiplier when selected: with 1.2 and
        /// 0.2, the avatar scales linearly to 1.2 over 0.2 seconds. OnKill clears the reference
        /// when the tween is killed or finishes.
        /// </summary>
        private void OnSelectionChanged(bool selected)
        {
            if (_SelectionTween?.IsPlaying() == true)
                _SelectionTween.Kill(false);

            var size = Vector3.one;

            if (selected)
                size *= _SelectionSizeMultiplier;

            _SelectionTween = _CrewmanAvatar.transform
                .DOScale(size, _TweenDuration)
                .SetEase(Ease.Linear)
                .OnKill(() => _SelectionTween = null);
        }
    }
}
