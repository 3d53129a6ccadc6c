/*
 * Debug MonoBehaviour that keeps a LauncherComponent reference and shows an Odin inspector button
 * labelled for signalling that the sorting table can receive crabs.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Systems.Input;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro
{
    public class SortingTableDebug : MonoBehaviour
    {
        [SerializeField] private LauncherComponent _LauncherComponent;
        
        [Button("Fire table ready to receive crabs")]
        private void SignalTableReceiverReady()
        {
        }
    }
}
