/*
 * Shows the vessel's speed as a needle angle and as text in the current measurement system,
 * refreshed by a MEC coroutine in the SlowUpdate segment. Enabling starts the loop or resumes a
 * paused one, and disabling pauses it. Speed and maximum speed are read in the same system, so
 * their ratio does not depend on units.
 */
using System.Collections.Generic;
using MEC;
using UnityEngine;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using TMPro;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters.Radar
{
    public sealed class VesselSpeed : MonoBehaviour
    {
        [SerializeField] private RectTransform _SpeedIndicatorPivot;
        [SerializeField] private float _MinAngle;
        [SerializeField] private float _MaxAngle;
        [SerializeField, TextArea] private string _SpeedTextFormat = "{0:F1}\n{1}";
        [SerializeField] private TMP_Text _SpeedText;

        [Inject] private Gameplay.Vessel.Vessel _Vessel;

        private CoroutineHandle _RefreshCoroutineHandler;

        private void OnEnable()
        {
            if (!_RefreshCoroutineHandler.IsAliveAndPaused)
            {
                _RefreshCoroutineHandler = Timing.RunCoroutine(RefreshValue(), Segment.SlowUpdate);
                return;
            }
            
            Timing.ResumeCoroutines(_RefreshCoroutineHandler);
        }
        
        private void OnDisable() => 
            Timing.PauseCoroutines(_RefreshCoroutineHandler);

        private IEnumerator<float> RefreshValue()
        {
            while (gameObject.activeSelf)
            {
                // The absolute value makes reverse speed show the same as forward speed.
                float currentSpeed = Mathf.Abs(
                    (float)_Vessel.Speed.GetValue(SystemsOfMeasurement.CurrentSystem));
                float maxSpeed = 
                    (float)_Vessel.MaximumSpeed.GetValue(SystemsOfMeasurement.CurrentSystem);

                // Zero speed points at the max angle and full speed at the min angle, e.g. min -90
                // and max 90 at half speed gives 90 - 180 × 0.5 = 0.
                float angle = _MaxAngle - (_MaxAngle-_MinAngle) * currentSpeed/maxSpeed;
                // Clamping keeps the needle inside its range when speed exceeds the maximum.
                angle = Mathf.Clamp(angle, _MinAngle, _MaxAngle);

                // The default format prints the speed with one decimal, then the unit symbol on
                // the next line.
                _SpeedText.text = string.Format(
                    _SpeedTextFormat,
                    currentSpeed,
                    _Vessel.Speed.GetSymbol());
                _SpeedIndicatorPivot.rotation = Quaternion.Euler(0, 0, angle);

                yield return Timing.WaitForOneFrame;
            }
        }
    }
}
