/*
 * An asset that pairs an icon type with its sprite; the inspector shows a centered 200-pixel
 * preview of the sprite.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/User Interface/Icon Entry")]
    public sealed class IconEntry : ScriptableObject
    {
        [SerializeField]
        private IconTypes _IconType;

        [SerializeField, PreviewField(200, ObjectFieldAlignment.Center)]
        private Sprite _IconSprite;

        public IconTypes IconType => _IconType;

        public Sprite IconSprite => _IconSprite;
    }
}
