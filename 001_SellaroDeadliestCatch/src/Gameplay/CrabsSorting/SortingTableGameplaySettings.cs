/*
 * A ScriptableObject asset that holds tuning values for examining a crab on the sorting table. Two
 * margins limited to 0–1 set how exactly a crab must face the camera and point up or down. Two
 * durations, in seconds per their tooltips, set how long gender and size take to show, and a
 * toggle switches grabbed crabs to correct outlines. Only the toggle has a setter, so it alone can
 * change at runtime.
 */
using System;
using Sellaro.Core;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrabsSorting
{
    [HideMonoScript]
    [CreateAssetMenu(fileName = "SortingTableGameplaySettings", menuName = "Deadliest Catch/Gameplay/Sorting Table Settings"),]
    public class SortingTableGameplaySettings : ScriptableObject
    {
        [SerializeField, Range(0, 1), Tooltip(
             "The margin value at which the algorithm accepts that the crab is pointed belly or back to the camera."),]
        private float _FrontBackMargin;

        public float FrontBackMargin => _FrontBackMargin;

        [SerializeField, Range(0, 1), Tooltip(
             "The margin value at which the algorithm accepts that the crab is facing up or down."),]
        private float _UpDownMargin;

        public float UpDownMargin => _UpDownMargin;

        [SerializeField, Tooltip(
             "When the crab is properly set (With belly facing camera) how many seconds it will take to show the crab gender."),]
        private float _GenderLoadingSpeed;

        public float GenderLoadingSpeed => _GenderLoadingSpeed;

        [SerializeField, Tooltip(
             "When the crab is properly set (With belly or back facing camera and with head down or up) how many seconds it will take to show the crab size."),]
        private float _SizeLoadingSpeed;

        public float SizeLoadingSpeed => _SizeLoadingSpeed;

        [SerializeField,
         Tooltip(
             "When this option is enabled all grabbed crabs will have correct outline instead of the standard outline."),]
        private bool _CrabCorrectHighlights;

        public bool CrabCorrectHighlights
        {
            get => _CrabCorrectHighlights;
            set => _CrabCorrectHighlights = value;
        }
    }
}
