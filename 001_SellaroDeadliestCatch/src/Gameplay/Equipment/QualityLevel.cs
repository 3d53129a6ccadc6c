/*
 * Quality grades ordered from Good to Damaged; Good is 0, the default.
 */
namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public enum QualityLevel
    {
        Good,
        Poor,
        Bad,
        Damaged
    }
}
