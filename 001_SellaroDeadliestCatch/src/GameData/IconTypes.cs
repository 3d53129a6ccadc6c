/*
 * Lists the icon kinds for distance, fuel and time.
 */
namespace Sellaro.DeadliestCatch.GameData
{
    public enum IconTypes
    {
        Distance,
        Fuel,
        Time
    }
}
