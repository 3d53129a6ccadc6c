/*
 * Holds a boat crew's members in a list capped by AvailableCrewSizes.GetMax(). It raises
 * CrewmanAdded or CrewmanRemoved after each change, so listeners see the list already updated.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
	[Serializable]
	public sealed class Crew
	{
		public sealed class CrewmanAddedArgs : EventArgs
		{
			public Crewman Crewman { get; }

			public CrewmanAddedArgs(Crewman crewman)
			{
				Crewman = crewman;
			}
		}

		public sealed class CrewmanRemovedArgs : EventArgs
		{
			public Crewman Crewman { get; }

			public CrewmanRemovedArgs(Crewman crewman)
			{
				Crewman = crewman;
			}
		}

		public ModifiedValue<int> AvailableCrewSizes;
		[ShowInInspector, ReadOnly]
		private List<Crewman> _Crewmen;

		[ShowInInspector]
		public int CurrentCrewSize => _Crewmen.Count;
		[ShowInInspector]
		public int MaximumCrewSize => AvailableCrewSizes.GetMax();

		/// <summary>
		/// Returns a read-only wrapper over the live list. Callers see later additions and removals
		/// but can change the crew only through AddCrewman and RemoveCrewman.
		/// </summary>
		public ReadOnlyCollection<Crewman> Crewmen => _Crewmen.AsReadOnly();

		public event EventHandler<CrewmanAddedArgs> CrewmanAdded;
		public event EventHandler<CrewmanRemovedArgs> CrewmanRemoved;

		public Crew(int size)
		{
			AvailableCrewSizes = new ModifiedValue<int>(size);

			_Crewmen = new List<Crewman>(MaximumCrewSize);
		}

		public void AddCrewman(Crewman crewman, bool deserialize = false)
		{
			// The cap is skipped while deserializing, so a loaded crew may exceed the current
			// maximum. For example, with a maximum of 4 and 4 members, a fifth normal add throws.
			if (_Crewmen.Count >= MaximumCrewSize && !deserialize)
			{
				throw new InvalidOperationException("Maximum crew size limit reached!");
			}

			_Crewmen.Add(crewman);
			CrewmanAdded?.Invoke(this, new CrewmanAddedArgs(crewman));
		}
		public void RemoveCrewman(Crewman crewman)
		{
			if (!_Crewmen.Contains(crewman))
			{
				throw new InvalidOperationException(crewman.FullName + " is not part of this crew!");
			}

			_Crewmen.Remove(crewman);
			CrewmanRemoved?.Invoke(this, new CrewmanRemovedArgs(crewman));
		}
	}
}
