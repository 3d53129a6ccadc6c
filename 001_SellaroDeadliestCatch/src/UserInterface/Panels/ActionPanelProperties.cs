/*
 * Property bag for ActionPanel that holds one action string, which is set in the constructor and
 * read through the Action getter.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using TMPro;


namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    [Serializable]
    public sealed class ActionPanelProperties : PanelProperties
    {
        [SerializeField]
        [FormerlySerializedAs("Action")]
        private string _Action;
        
        public string Action => _Action;
        
        public ActionPanelProperties(string action)
        {
            _Action = action;
        }
    }
}
