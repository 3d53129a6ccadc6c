/*
 * Holds a serialized reference to a season tile template, and has no behaviour of its own.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class SeasonsListComponent : MonoBehaviour
    {
        [UnityEngine.SerializeField]
        [BoxGroup(_ReferencesGroup)] 
        private	SeasonComponent _SeasonComponentTemplate = null;
        
        private const string _ReferencesGroup = "References";
    }
}
