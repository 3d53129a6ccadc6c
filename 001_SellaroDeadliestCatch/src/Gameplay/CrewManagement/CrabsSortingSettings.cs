/*
 * Designer-tunable asset for the crab-sorting assignment: examination delay range, fast-forward
 * crabs per hour, and the percent chance of placing a crab correctly.
 */
using System;
using UnityEngine;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Gameplay/Assignments/Crabs Sorting Settings")]
    public sealed class CrabsSortingSettings : ScriptableObject
    {
         [SerializeField] private float _MinExaminationTime = 0.5f;
         [SerializeField] private float _MaxExaminationTime = 2f;
         [SerializeField, InfoBox("During time fast forward")]
         private int _CrabsPerHour = 100;
         [SerializeField, SuffixLabel("percent"), PropertyRange(0f, 100f)]
         private float _Precision = 100f;
         
         public float MinExaminationTime => _MinExaminationTime;
         public float MaxExaminationTime => _MaxExaminationTime;
         /// <summary>
         /// A fresh random value on every read, scaled by ExaminationTimeModifier.GetMin(). With
         /// defaults and a factor of 1, this gives 0.5 to 2 seconds.
         /// </summary>
         public float RandomExaminationTime
            => UnityEngine.Random.Range(MinExaminationTime, MaxExaminationTime) * ExaminationTimeModifier.GetMin();
         public int CrabsPerHour => _CrabsPerHour;
         public float Precision => _Precision;
         public ModifiedValue<float> ExaminationTimeModifier = new ModifiedValue<float>(1f);
    }
}
