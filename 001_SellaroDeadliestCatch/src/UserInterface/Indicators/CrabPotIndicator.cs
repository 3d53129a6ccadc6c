/*
 * Draws a camera-facing indicator over a crab pot. While its counter runs, it shows the game time
 * elapsed since the pot was dropped into the water as a fill bar, a gradient colour and an
 * hours:minutes label. StartCounter and StopCounter gate that per-frame work in Update. The
 * hide-UI toggle and the billboard turn in LateUpdate run every frame regardless. The pot, the
 * game clock and the input arrive by injection, and the camera and CanvasGroup are taken once in
 * Awake.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Indicators
{
    public sealed class CrabPotIndicator : MonoBehaviour
    {
        [Serializable]
        public sealed class Settings
        {
            [Tooltip("Default offset to be set after potential parenting.")]
            public Vector3 DefaultOffset = new Vector3(-3, 0.15f, -1.5f);

            [Tooltip("Max time in milliseconds, where gradient would be evaluated to 1.0")]
            public int MaxTimeForGradient = 1000 * 60 * 60 * 32;

            [Tooltip("Time after bar will be filled to the maximum.")]
            public int MaxTimeToFill = 1000 * 60 * 60 * 8;

            [Tooltip("Gradient for presenting status of cage.")]
            public Gradient Gradient;

            [Range(0, 1)]
            public float MaxFill = 0.8f;
        }

        [SerializeField, BoxGroup("Settings"), InlineProperty, HideLabel] private Settings _Settings = default;

        [SerializeField, BoxGroup("References")] private Image _Fill = default;
        [SerializeField, BoxGroup("References")] private Image _Icon = default;
        [SerializeField, BoxGroup("References")] private TextMeshProUGUI _Time = default;

        private Camera _Camera;
        private bool _CounterIsActive;
        private CanvasGroup _CanvasGroup;

        [Inject] private CrabPot _CrabPot;
        [Inject] private IGameDateTimeInfo _GameDateTime;
        [Inject] private GameInput _GameInput;

        private void Awake()
        {
            _Camera = Camera.main;
            _CanvasGroup = gameObject.GetComponent<CanvasGroup>();
        }

        private void Update()
        {
            if (_GameInput.HideUIButtonDown == true)
            {
                // Any nonzero alpha becomes 0 and 0 becomes 1; this runs before the counter check,
                // so hiding works while the counter is stopped.
                _CanvasGroup.alpha = _CanvasGroup.alpha > 0 ? 0 : 1;
            }

            if (_CounterIsActive == false)
                return;

            var timeInMiliseconds = _GameDateTime.Current - _CrabPot.DroppedIntoWaterDate;
            var time              = (int)timeInMiliseconds.TotalMilliseconds;
            // Example: 4 hours elapsed is 14,400,000 ms, giving 0.5 here, a fill of 0.5 × 0.8 =
            // 0.4, and a gradient position of 14,400,000 / 115,200,000 = 0.125.
            var timeNormal        = (float)time / _Settings.MaxTimeToFill;

            _Fill.fillAmount = timeNormal * _Settings.MaxFill;

            var normalizedTime = (float)time / _Settings.MaxTimeForGradient;
            _Fill.color = _Settings.Gradient.Evaluate(normalizedTime);

            _Time.SetText(ConvertTimeToString(time));
        }

        private void LateUpdate()
        {
            FaceCamera(_Camera);
        }

        public void StartCounter()
        {
            _CounterIsActive = true;
        }

        public void StopCounter()
        {
            _CounterIsActive = false;
        }

        public void ResetToDefaultOffset()
        {
            transform.localPosition = _Settings.DefaultOffset;
        }

        private string ConvertTimeToString(int milliseconds)
        {
            TimeSpan time = TimeSpan.FromMilliseconds(milliseconds);
            return $"{(int)time.TotalHours:D2}:{time.Minutes:D2}";
        }

        private void FaceCamera(Camera camera)
        {
            var cameraTransform = camera.transform;

            // Copies the camera's forward and up directions, so the indicator lies parallel to the
            // view plane instead of pointing at the camera position; calling it from LateUpdate
            // picks up camera moves made in Update.
            transform.LookAt(transform.position + cameraTransform.rotation * Vector3.forward,
                             cameraTransform.rotation * Vector3.up);
        }
    }
}
