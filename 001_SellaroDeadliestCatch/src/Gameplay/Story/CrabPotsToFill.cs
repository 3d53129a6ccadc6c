/*
 * Keeps a planned crab list for each registered pot and spawns that list into the pot once.
 * TryFillCrabPot creates each listed crab through the injected CrabGenerator, adds it to the pot,
 * and then drops the entry.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public sealed class CrabPotsToFill
	{
		[Inject] private CrabGenerator _CrabGenerator;

		[Serializable]
		internal sealed class Crab
		{
			public bool Gender, Maturity;
		}

		private readonly Dictionary<CrabPot.CrabPot, List<Crab>> _CrabPotsToFill = new Dictionary<CrabPot.CrabPot, List<Crab>>();

		public bool TryFillCrabPot(CrabPot.CrabPot crabPot)
		{
			if (!_CrabPotsToFill.ContainsKey(crabPot))
				return false;

			FillCrabPot(crabPot);
			return true;
		}

		internal void AddCrabPot(CrabPot.CrabPot crabPot, List<Crab> crabs)
		{
			// A pot that is already registered keeps its first list, and any later list for it is
			// ignored.
			if (!_CrabPotsToFill.ContainsKey(crabPot))
				_CrabPotsToFill.Add(crabPot, crabs);
		}

		private void FillCrabPot(CrabPot.CrabPot crabPot)
		{
			var crabs = _CrabPotsToFill[crabPot];
			ICrabPot crabPotInWorld = crabPot;

			// Maturity is passed before Gender, the reverse of their declaration order; a list of
			// three entries gives three AddCrab calls.
			foreach (var crab in crabs)
				crabPotInWorld.AddCrab(_CrabGenerator.CreateCrab(crab.Maturity, crab.Gender));

			// Because the entry is removed, a second TryFillCrabPot on the same pot returns false.
			_CrabPotsToFill.Remove(crabPot);
		}
	}
}
