/*
 * Item extension asset that stores a position and a rotation offset for an item held in the hand,
 * exposed read-only to callers.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Hand Offset")]
    [HideMonoScript]
    [InlineEditor(Expanded = true, ObjectFieldMode = InlineEditorObjectFieldModes.Hidden)]
    public sealed class HandOffsetPreset : ItemPresetExtension
    {
        public Vector3 Position => _Position;
        public Vector3 Rotation => _Rotation;

        [FoldoutGroup("Hand Offset")]
        [SerializeField] private Vector3 _Position;

        /// <summary>
        /// A Vector3, presumably Euler angles, though the code only stores and returns it.
        /// </summary>
        [FoldoutGroup("Hand Offset")]
        [SerializeField] private Vector3 _Rotation;
    }
}
