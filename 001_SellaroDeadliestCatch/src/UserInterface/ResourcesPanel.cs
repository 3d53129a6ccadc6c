using System;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// HUD panel of the vessel's resources (money, fuel, mass, pots, date); its entries update
    /// themselves while it is shown.
    /// </summary>
    public sealed class ResourcesPanel : Panel
    {
        #region Messages

        [Serializable]
        public sealed class ShowMessage {}

        #endregion
    }
}
