namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// A panel: shown and hidden by id, any number at once, independent of the windows.
    /// </summary>
    public abstract class Panel<TProps> : UIScreen<TProps>, IPanel where TProps : IPanelProperties
    {
        public PanelPriority Priority => Properties != null ? Properties.Priority : PanelPriority.None;
    }

    /// <summary>
    /// A panel shown without properties of its own.
    /// </summary>
    public abstract class Panel : Panel<PanelProperties>
    {
    }
}
