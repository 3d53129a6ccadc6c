/*
 * Single-method contract whose DeteriorationTick is called to apply deterioration.
 */
namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public interface IDeteriorationSystem
    {
        public void DeteriorationTick();
    }
}
