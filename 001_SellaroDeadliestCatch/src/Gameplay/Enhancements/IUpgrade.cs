namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
    /// <summary>
    /// An enhancement bought as a vessel upgrade; the manager sorts definitions into upgrades by this.
    /// </summary>
    public interface IUpgrade : IEnhancement
    {
    }
}
