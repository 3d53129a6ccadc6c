using System;
using System.Linq;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Structure;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	/// <summary>
	/// responsible for sorting all CrabPots within the game world, with respect to the order in which they should be collected from the water.
	/// </summary>
	public sealed class CrabPotsToCollect : IInitializable, IDisposable
	{
		[Inject] private readonly CrabPotSystem _System;

		/// <summary>
		/// determines the first CrabPot in the water by checking the DroppedIntoWaterDate property of the CrabPot objects.
		/// </summary>
		public CrabPot.CrabPot FirstCrabPotToCollect
		{
			get
			{
				// Returns null when no pot is in the water; otherwise the pot with the earliest
				// DroppedIntoWaterDate. Pots with equal dates keep their InWater order, because
				// OrderBy is a stable sort.
				if (_System.InWater.Count != 0)
					return _System.InWater.OrderBy(x => x.DroppedIntoWaterDate).ToList()[0];

				else
					return null;
			}
		}

		public void AddCrabPot(CrabPot.CrabPot crabPot)
		{
		}

		void IInitializable.Initialize()
		{
		}

		void IDisposable.Dispose()
		{
			
		}
	}
}
