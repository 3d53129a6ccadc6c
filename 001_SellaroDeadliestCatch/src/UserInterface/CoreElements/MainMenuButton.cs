/*
 * A ScriptableObject asset, created from the editor's asset menu, that holds one button prefab
 * reference.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.CoreElements
{
    [CreateAssetMenu(fileName = "NewButtonAsset", menuName = "Deadliest Catch/UserInterface/Presets/Button")]
    public sealed class MainMenuButton : ScriptableObject
    {
        public GameObject ButtonPrefab;
    }
}
