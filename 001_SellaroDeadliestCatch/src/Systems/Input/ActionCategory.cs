namespace Sellaro.DeadliestCatch.Systems.Input
{
    /// <summary>
    /// Map category ids that presenters test with GameInput.IsCategoryActive; each is the matching
    /// InputConstants.Category id.
    /// </summary>
    public static class ActionCategory
    {
        public const int FishingPlayer = InputConstants.Category.FishingPlayer;
        public const int Winch = InputConstants.Category.Winch;
        public const int ModellingTable = InputConstants.Category.ModellingTable;
    }
}
