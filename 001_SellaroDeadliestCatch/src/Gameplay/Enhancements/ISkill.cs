namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
    /// <summary>
    /// An enhancement bought as a captain skill; the manager sorts definitions into skills by this.
    /// </summary>
    public interface ISkill : IEnhancement
    {
    }
}
