/*
 * Keeps integer contributions in the inherited values collection and reports their total through
 * Sum, which is 0 while no value is held.
 */
using System.Linq;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	public sealed class AggregatedIntValue : ModifiedValue<int>
	{
		public int Sum => values.Sum();

		public AggregatedIntValue() : base(0)
		{
			
		}
		public AggregatedIntValue(int startValue) : base(startValue)
		{
			
		}

		public override bool Add(int value)
		{
			values.Add(value);
			return true;
		}

		public override bool Remove(int value)
		{
			return values.Remove(value);
		}
	}
}
