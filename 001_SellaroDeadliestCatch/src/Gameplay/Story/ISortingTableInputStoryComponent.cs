/*
 * Turns separate good and bad variants on and off, each independently.
 */
namespace  Sellaro.DeadliestCatch.Gameplay.Story
{
    public interface ISortingTableInputStoryComponent
    {
        void ActivateGood();
        void ActivateBad();

        void DeactivateGood();
        void DeactivateBad();
    }
}
