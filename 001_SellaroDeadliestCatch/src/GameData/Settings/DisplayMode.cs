namespace Sellaro.DeadliestCatch.GameData.Settings
{
    /// <summary>
    /// Screen modes stored as integers in GraphicsSettings.DisplayMode; the order matches the
    /// display mode dropdown (0 fullscreen, 1 borderless, 2 windowed).
    /// </summary>
    public enum DisplayMode
    {
        FullScreen,
        BorderlessFullscreen,
        Windowed
    }
}
