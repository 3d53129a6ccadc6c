/*
 * Fills an image with the fuel tank's current share of its maximum volume, refreshed by a looping
 * coroutine in MEC's SlowUpdate segment. Enabling starts the loop, or resumes it if a paused one
 * exists; disabling pauses it, so one loop is reused across enable cycles. RefreshValue is virtual
 * so a subclass can fill other images with the same start, pause and resume handling.
 */
using System.Collections.Generic;
using MEC;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters.Radar
{
    public class Resource : MonoBehaviour
    {
        [Header("Drag resource Value image")]
        [SerializeField] protected Image _ValueImage;
        [Inject] private Gameplay.Vessel.Vessel _Vessel;

        protected CoroutineHandle _RefreshCoroutineHandler;
        
        protected virtual void OnEnable()
        {
            // A default handle is not alive, so the first enable always starts a new coroutine.
            if (!_RefreshCoroutineHandler.IsAliveAndPaused)
            {
                _RefreshCoroutineHandler = Timing.RunCoroutine(RefreshValue(), Segment.SlowUpdate);
                return;
            }

            Timing.ResumeCoroutines(_RefreshCoroutineHandler);
        }
        
        protected virtual void OnDisable() => 
            Timing.PauseCoroutines(_RefreshCoroutineHandler);

        protected virtual IEnumerator<float> RefreshValue()
        {
            while (gameObject.activeSelf)
            {
                // Ratio of current to maximum liters, e.g. 250 of 1000 gives a fill of 0.25.
                double fuelValue = _Vessel.FuelTank.CurrentVolume.TotalLiters / _Vessel.FuelTank.MaximumVolume.TotalLiters;
                _ValueImage.fillAmount = (float)fuelValue;
                
                yield return Timing.WaitForOneFrame;
            }
        }
    }
}
