/*
 * Shows how much of the vessel's weight limit is used as three stacked bars for crab pots, fuel
 * and cargo. It replaces the base fuel loop with its own, so the base class's enable and disable
 * handling starts, resumes and pauses this loop instead. Each bar's fill is cumulative, so each
 * image shows its own portion on top of the bars before it.
 */
using System.Collections.Generic;
using MEC;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters.Radar
{
    public sealed class WeightResource : Resource
    {
        [Header("Drag resource Value image")]
        [SerializeField] private Image _ShipWeightValue;
        [SerializeField] private Image _FuelWeightValue;
        [SerializeField] private Image _CrabsWeightValue;

        [Inject] private Gameplay.Vessel.Vessel _Vessel;
        
        protected override IEnumerator<float> RefreshValue()
        {
            // The loop runs while the object is active in the hierarchy, not only while it is
            // active itself.
            while (gameObject.activeInHierarchy)
            {
                Mass recalculatedMass = _Vessel.MaxWeight; 
                // Each weight is expressed as a share of the maximum weight, e.g. 20 of 100 gives
                // 0.2.
                float shipWeightFill = (float)(_Vessel.CrabPotWeight / recalculatedMass);
                float fuelWeightFill = (float)(_Vessel.FuelTank.CurrentWeight / recalculatedMass);
                float cargoWeightFill = (float)(_Vessel.CargoHold.CurrentWeight / recalculatedMass);

                _ShipWeightValue.fillAmount = shipWeightFill;
                // Fills build on the previous bar's fill, e.g. shares of 0.2, 0.1 and 0.3 give
                // fills of 0.2, 0.3 and 0.6; Unity limits fillAmount to 0–1, so a bar past full
                // passes a capped value on to the next.
                _FuelWeightValue.fillAmount = _ShipWeightValue.fillAmount + fuelWeightFill;
                _CrabsWeightValue.fillAmount = _FuelWeightValue.fillAmount + cargoWeightFill;
                
                yield return Timing.WaitForOneFrame;
            }
        }
    }
}
