/*
 * Wraps a list of crew names in the NonRepeatingCollection base and exposes the base's source
 * list. An inspector button logs the full name that NextItem returns.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Kickstarter;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public sealed class CrewmenNamesCollection : NonRepeatingCollection<CrewmenNames.CrewmanName>
    {
        public List<CrewmenNames.CrewmanName> SourceCollection =>
	        _SourceCollection;
       
        public CrewmenNamesCollection(List<CrewmenNames.CrewmanName> sourceCollection) : base(sourceCollection) {}
        
        [Button("Print Next Item")]
        private void Editor_PrintNext()
        {
	        Debug.Log(NextItem().FullName);
        }
    }
}
