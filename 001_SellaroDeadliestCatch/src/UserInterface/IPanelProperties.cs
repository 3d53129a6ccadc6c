/*
 * Screen properties extended with a settable panel priority value.
 */
namespace Sellaro.DeadliestCatch.UserInterface
{
    public interface IPanelProperties : IScreenProperties
    {
        public PanelPriority Priority { get; set; }
    }
}
