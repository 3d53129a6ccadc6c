/*
 * Shows the temperature at the vessel's position in one label. Zenject injects the Vessel and
 * FishingConditions. A MEC coroutine on the SlowUpdate segment re-evaluates the conditions each
 * tick while the widget is enabled. OnEnable stops any earlier handle before starting a new one,
 * and OnDisable stops it.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using MEC;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GamePlay.FishingConditions;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class WeatherWidgetComponent : MonoBehaviour
    {
        private const string _ReferencesGroup = "References";
        private const string _ReferencesTextGroup = "References/Text";

        [SerializeField, BoxGroup(_ReferencesGroup), FoldoutGroup(_ReferencesTextGroup)] private TextMeshProUGUI _Temperature;

        [Inject, UsedImplicitly]
        private Vessel _Vessel;

        [Inject, UsedImplicitly]
        private FishingConditions _Conditions;

        private CoroutineHandle _SlowUpdateHandle;

        private void OnEnable()
        {
            if (_SlowUpdateHandle.IsRunning)
            {
                _SlowUpdateHandle.IsRunning = false;
            }
            _SlowUpdateHandle = Timing.RunCoroutine(SlowUpdateRoutine(), Segment.SlowUpdate);
        }

        private void OnDisable()
        {
            _SlowUpdateHandle.IsRunning = false;
        }

        // COROUTINES

        private IEnumerator<float> SlowUpdateRoutine()
        {
            while (true)
            {
                // Conditions are evaluated fresh each tick from the vessel's current position, so
                // the value follows the vessel without any event wiring.
                var position = _Vessel.Position;
                var conditions = _Conditions.Evaluate(position);

                // The format string is handed to the temperature value's GetText, which fills its
                // placeholders.
                _Temperature.text = conditions.Temperature.GetText("{0:N1} {1}");

                yield return Timing.WaitForOneFrame;
            }
        }
    }
}
