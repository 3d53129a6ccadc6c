namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// Marker for the data a screen is shown with; each window and panel has its own kind.
    /// </summary>
    public interface IScreenProperties
    {
    }
}
