/*
 * Names the two measurement systems; Metric is 0 and so the default value.
 */
namespace Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement
{
    public enum SystemOfMeasurement
    {
        Metric,
        Imperial
    }
}
