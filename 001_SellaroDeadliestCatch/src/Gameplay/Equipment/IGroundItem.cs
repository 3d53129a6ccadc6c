/*
 * Accepts a float quality value through SetQuality.
 */
namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public interface IGroundItem
    {
        void SetQuality(float value);
    }
}
