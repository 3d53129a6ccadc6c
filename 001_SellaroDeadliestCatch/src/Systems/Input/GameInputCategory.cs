/*
 * Holds one input map category id as an inspector-editable asset, read by the GameInput.SetMaps
 * overload for assets and by GameInputEventHandler.
 */
using Sirenix.OdinInspector;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Systems/Input/" + nameof(GameInputCategory))]
    public sealed class GameInputCategory : ScriptableObject
    {
        public int CategoryID => _CategoryID;
        [SerializeField] private int _CategoryID;
    }
}
