/*
 * Applies a one-off amount of wear per use. It looks up the entity type's per-use value in the
 * fixed context and passes that value to the entity's Deteriorate.
 */
namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class UsageDeterioration
    {
        private readonly DeteriorationPresets.FixedContext _Context;

        public void Deteriorate(IDeteriorable deteriorable)
        {
            deteriorable.Deteriorate(_Context[deteriorable.Type].DeteriorationPerUse);
        }

        internal UsageDeterioration(DeteriorationPresets.FixedContext context)
        {
            _Context = context;
        }
    }
}
