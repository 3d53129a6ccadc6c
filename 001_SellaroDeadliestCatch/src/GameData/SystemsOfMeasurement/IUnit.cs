/*
 * Contract for a quantity that reports its value and symbol for a given measurement system.
 */
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement
{
    public interface IUnit<T>
    {
        T GetValue(SystemOfMeasurement system);

        string GetSymbol(SystemOfMeasurement system);
    }
}
