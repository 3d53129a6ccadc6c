/*
 * Reports every crewman hire from the injected CrewmenManagement as the HireCrewman story event,
 * passing this listener as sender; the handler is attached on construction and detached in
 * Dispose.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public sealed class CrewmanHiredEventListener
		: StoryEventListener<CrewmenManagement.CrewmanHiredArgs>, IDisposable
	{
		private readonly CrewmenManagement _Crewmen;

		public CrewmanHiredEventListener(CrewmenManagement crewmen)
		{
			_Crewmen = crewmen;
			_Crewmen.CrewmanHired += OnCrewmanHired;
		}

		void IDisposable.Dispose()
		{
			_Crewmen.CrewmanHired -= OnCrewmanHired;
		}

		protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.HireCrewman;

		private void OnCrewmanHired(object sender, CrewmenManagement.CrewmanHiredArgs args)
		{
			NotifyStoryJournal(this, args);
		}
	}
}
