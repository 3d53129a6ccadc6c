/*
 * Each time the component is enabled, sets the global measurement system from a stored boolean,
 * true for Metric and false for Imperial. The value is read only at enable time.
 */
using Sellaro.DeadliestCatch.Systems.Settings;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
 using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Settings
{
    public sealed class UseMetricSettings : MonoBehaviour
    {
        [SerializeField]
        private stored_bool _UseMetricReceiver = default;

        private void OnEnable()
        {
            SystemsOfMeasurement.SystemsOfMeasurement.CurrentSystem =
                    _UseMetricReceiver.Value ? SystemOfMeasurement.Metric : SystemOfMeasurement.Imperial;
        }
    }
}
