/*
 * Tag strings shared by scripts, such as CompareTag(Tags.Crane), so each tag is spelled in one
 * place. Every value has to match a tag defined in the project.
 */
namespace Sellaro.DeadliestCatch
{
    public sealed class Tags
    {
        public const string Player = "Player";
        public const string Vessel = "Vessel";
        public const string VesselMainDeck = "VesselMainDeck";
        public const string MainCamera = "MainCamera";

        public const string CranePickUpTrigger = "CranePickUpTrigger";
        public const string CrabOnTableTag = "SortingCrab";
        public const string Crane = "Crane";
    }
}
