/*
 * Scene component whose ValidateFinesCount skips the current tutorial step when the injected fines
 * service reports a total of zero dollars or less.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Services;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class FinesCountValidator : MonoBehaviour
    {
        [Inject, UsedImplicitly] private IFinesService _FinesService;
        [Inject, UsedImplicitly] private StoryInput _StoryInput;

        public void ValidateFinesCount()
        {
            if (_FinesService.TotalAmount <= Currency.FromUnitedStatesDollars(0)) 
                _StoryInput.SkipTutorialStep();
        }
    }
}
