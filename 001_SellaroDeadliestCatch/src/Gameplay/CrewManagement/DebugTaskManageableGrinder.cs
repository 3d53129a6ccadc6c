/*
 * Provides a grinder model for crew-task testing. TryTakeBait sets its out item to null, calls
 * TakeBait and reports success. TakeBait raises OnBaitTaken with EntityType.HerringBait and logs
 * that type.
 */
using System;
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Grinder;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public class DebugTaskManageableGrinder : MonoBehaviour
    {
        /// <summary>
        /// Injected as the concrete nested type, so the binding must supply TaskManageableGrinder
        /// itself and not just the interface.
        /// </summary>
        [Inject] private TaskManageableGrinder _TaskManageableGrinder;
        
        [Sirenix.OdinInspector.Button]
        private void DebugTakeBait()
        {
        }
        
        
        #region Internal classes
        
        public class TaskManageableGrinder : ITaskManageableGrinder
        {
            #region Events
            
            public event EventHandler<BaitGround> OnBaitGround;
            public event EventHandler<BaitTaken> OnBaitTaken;
            
            #endregion

            #region Implementation of ITaskManageableGrinder

            public bool TryTakeBait(out IItem itemData)
            {
                // Set before TakeBait because out parameters must be assigned; callers get null
                // even when true is returned.
                itemData = null;
                
                TakeBait();
                return true;
            }
            
            public void TakeBait()
            {
                var bait = EntityType.HerringBait;
                
                OnBaitTaken?.Invoke(this, new BaitTaken(bait));
                Debug.Log("Bait taken: " + bait);
            }

            #endregion
        }
        #endregion

        
        
    }
}
