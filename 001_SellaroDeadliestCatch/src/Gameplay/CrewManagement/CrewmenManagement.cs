/*
 * Hires and fires crewmen by preset. Hiring builds a crewman through the factory, raises
 * CrewmanHired and only then adds them to the crew. Firing finds the crewman by exact full name,
 * raises CrewmanFired and then removes them. Handlers of either event therefore see the crew as it
 * was before the change.
 */
using System;
using System.Linq;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public sealed class CrewmenManagement
    {
        public event EventHandler<CrewmanHiredArgs> CrewmanHired;
        
        public event EventHandler<CrewmanFiredArgs> CrewmanFired;
        
        [ShowInInspector]
        private readonly Crew _Crew;
        private readonly Crewman.Factory _Factory;

        public CrewmenManagement(Crew crew, Crewman.Factory factory)
        {
            _Crew = crew;
            _Factory = factory;
        }

        [Button]
        public void Hire(CrewmanRuntimePreset crewmanPreset)
        {
            var crewman = _Factory.Create(crewmanPreset);
            CrewmanHired?.Invoke(this, new CrewmanHiredArgs(crewman));
            _Crew.AddCrewman(crewman, false);
        }

        [Button]
        public void Fire(CrewmanRuntimePreset crewmanPreset)
        {
            // A preset with no matching crewman gives null, which the other overload ignores. If
            // several crewmen share the name, the first in crew order is fired.
            var crewman = FindCrewman(crewmanPreset.FullName);
            Fire(crewman);
        }

        public void Fire(Crewman crewman)
        {
            if (crewman != null)
            {
                CrewmanFired?.Invoke(this, new CrewmanFiredArgs(crewman));
                _Crew.RemoveCrewman(crewman);
            }
        }

        public bool IsHired(CrewmanRuntimePreset crewmanPreset)
        {
            return FindCrewman(crewmanPreset.FullName) != null;
        }

        private Crewman FindCrewman(string fullName)
        {
            // Ordinal comparison, so case and accents must match exactly.
            return _Crew.Crewmen.FirstOrDefault(crewman => string.Equals(crewman.FullName, fullName, StringComparison.Ordinal));
        }

        public sealed class CrewmanHiredArgs : GameEventArgs
        {
            public Crewman Crewman { get; }
            
            public CrewmanHiredArgs(Crewman crewman)
            {
                Crewman = crewman;
            }
        }
        
        public sealed class CrewmanFiredArgs : GameEventArgs
        {
            public Crewman Crewman { get; }
            
            public CrewmanFiredArgs(Crewman crewman)
            {
                Crewman = crewman;
            }
        }
    }
}
