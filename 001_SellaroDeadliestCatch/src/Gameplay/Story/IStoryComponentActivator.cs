/*
 * Minimal on/off contract with paired Activate and Deactivate calls.
 */
namespace  Sellaro.DeadliestCatch.Gameplay.Story
{
    public interface IStoryComponentActivator 
    {
        void Activate();
        void Deactivate();
    }
}
