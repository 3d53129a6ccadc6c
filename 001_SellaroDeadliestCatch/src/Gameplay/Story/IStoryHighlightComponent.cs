/*
 * Highlight contract that forces activation, with Deactivate turning it off.
 */
namespace  Sellaro.DeadliestCatch.Gameplay.Story
{
    public interface IStoryHighlightComponent
    {
        void ForceActive();
        void Deactivate();
    }
}
