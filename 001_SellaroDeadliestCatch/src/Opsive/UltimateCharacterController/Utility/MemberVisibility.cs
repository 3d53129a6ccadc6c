namespace Opsive.UltimateCharacterController.Utility
{
    /// <summary>
    /// Specifies the level of members that should show in the inspector.
    /// </summary>
    public enum MemberVisibility
    {
        None = 0,           // Hide all fields and properties.
        Public = 1,         // Only public fields and properties with the ShowInInspector attribute.
        AllPublic = 2,      // All public properties.
        Snapshot = 3,       // Fields and properties that are marked with the Snapshot or AbilityString attribute.
        All = 4,            // Show all fields and properties.
        /// <summary>
        /// Last = 5 equals the count of real levels 0 to 4. New levels go before it, and Last rises
        /// by one.
        /// </summary>
        Last = 5            // Used to determine the number of enums.
    }
}
