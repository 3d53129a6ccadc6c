using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Launcher;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на выкидывание краболовки в воду
    /// </summary>
    [Serializable]
    public sealed class ThrowOutCrabPotStoryTask : StoryTask<LaunchableReleasedArgs>
    {
        [SerializeField] private bool _AddToList;
        
        /// <summary>
        /// Нужно ли указывать количество крабов в краболовке
        /// </summary>
        [SerializeField] private bool _SetCrabs;
        
        /// <summary>
        /// Если TRUE то каждый указанный краб будет добавлен в список для сортировки
        /// </summary>
        internal bool AddToList => _AddToList;
        
        /// <summary>
        /// Если TRUE то был указан необходимый минимальный и максимальный уровни крабов
        /// </summary>
        internal bool SetCrabs => _SetCrabs;
        
        /// <summary>
        /// Необходимые крабы для сортировки
        /// </summary>
        internal List<CrabPotsToFill.Crab> Crabs => _Crabs;
        
        [ShowIf("_SetCrabs"), SerializeField]
        private List<CrabPotsToFill.Crab> _Crabs = new();

        internal override void Notify(LaunchableReleasedArgs args)
        {
            Complete();
        }
    }
}
