/*
 * Shows temperature, depth and seabed type for the world map's current position, refreshing on
 * each WorldMap move event by evaluating FishingConditions. The panel hides itself over land and
 * shows again over water.
 */
using I2.Loc;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using TMPro;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GamePlay.FishingConditions
{
    public sealed class FishingConditionsView : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _Temperature;
        [SerializeField]
        private TextMeshProUGUI _Depth;
        [SerializeField]
        private Localize _SeabedLocalizeComponent;
        [Inject]
        private WorldMap _WorldMap;
        [Inject]
        private FishingConditions _FishingConditions;



        /// <summary>
        /// Subscribed in Awake rather than OnEnable, so the handler keeps running while the panel
        /// is inactive; that is what lets Refresh switch it back on when the position returns to
        /// water.
        /// </summary>
        private void Awake()
        {
            _WorldMap.Events.OnMove += OnMove;
        }


        /// <summary>
        /// Unsubscribes so WorldMap no longer calls into a destroyed view.
        /// </summary>
        private void OnDestroy() 
        {
            _WorldMap.Events.OnMove -= OnMove;
        }

        private void OnMove(Vector3 position)
        {
            var result = _FishingConditions.Evaluate(position);
            Refresh(result);   
        }

        private void Refresh(
            FishingConditions.Result result)
        {
            switch (result.Type)
            {
                case FishingConditions.Result.ResultType.Land:
                    if (gameObject.activeSelf)
                    {
                        gameObject.SetActive(false);
                    }
                    break;
                case FishingConditions.Result.ResultType.Water:
                    if (gameObject.activeSelf == false)
                    {
                        gameObject.SetActive(true);
                    }
                    break;
            }
            
            // Texts are updated even when the panel is hidden over land, where the result carries
            // 0 °C and zero depth.
            _Temperature.SetText(result.Temperature.GetText("{0:N1} {1}"));

            var length = Length.FromMeters(result.Depth);
            switch (SystemsOfMeasurement.CurrentSystem)
            {
                case SystemOfMeasurement.Metric:
                    _Depth.SetText(length.GetText("{0:N1} {1}"));
                    break;
                case SystemOfMeasurement.Imperial:
                    // Imperial depth is shown in fathoms instead of through the length's own text
                    // formatting.
                    _Depth.SetText($"{length.TotalFathoms:N1} ftm");
                    break;
            }

            // Example: seabed 0.2 reads rocky, 0.5 muddy, 0.7 sandy; exactly 0.33 already counts
            // as muddy.
            if (result.Seabed < 0.33f)
            {
                _SeabedLocalizeComponent.SetTerm("WORLDMAP/MAP_SEABED_ROCKY");
            }
            else if (result.Seabed < 0.66f)
            {
                _SeabedLocalizeComponent.SetTerm("WORLDMAP/MAP_SEABED_MUDDY");
            }
            else
            {
                _SeabedLocalizeComponent.SetTerm("WORLDMAP/MAP_SEABED_SANDY");
            }
        }
    }
}
