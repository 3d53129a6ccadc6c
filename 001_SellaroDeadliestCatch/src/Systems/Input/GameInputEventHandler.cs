/*
 * Lets inspector-wired callbacks switch input categories: OnCategoryChange passes one asset's id
 * to GameInput.SetMaps, using the GameInput that the installer injects into this asset.
 */
using Sellaro.Core;

using Sirenix.OdinInspector;

using UnityEngine;

using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Systems/Input/" + nameof(GameInputEventHandler))]
    public sealed class GameInputEventHandler : ScriptableObject
    {
        [UsedInInspector]
        public void OnCategoryChange(GameInputCategory gameInputCategory)
        {
            _GameInput.SetMaps(gameInputCategory.CategoryID);
        }

        [Inject]
        private GameInput _GameInput;
    }
}
