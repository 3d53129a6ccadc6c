/*
 * Two-call contract for switching a story component on and off.
 */
namespace  Sellaro.DeadliestCatch.Gameplay.Story
{
    public interface ICraneStoryComponent
    {
        void Activate();
        void Deactivate();
    }
}
