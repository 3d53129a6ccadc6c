/*
 * Places the launcher harness's injected crab pot each time a collider enters this object's
 * trigger, through the harness's public placement method.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public class DebugTaskManageableLauncherCrabPotGenerator : MonoBehaviour
    {
        [SerializeField] private DebugTaskManageableLauncher _DebugTaskManageableLauncher;
        
        private void OnTriggerEnter(Collider other)
        {
            _DebugTaskManageableLauncher.DebugPlaceItem_OnlyForDebugCrabPotGenerator();
        }
    }
}
