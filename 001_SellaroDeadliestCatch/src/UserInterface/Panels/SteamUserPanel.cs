/*
 * Shows the Steam persona name and large avatar, refreshing both every frame from the injected
 * friends info. Each frame wraps the avatar texture in a new sprite, and only the latest sprite is
 * kept in a field.
 */
using Sellaro.DeadliestCatch.Systems.Steam;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using JetBrains.Annotations;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public sealed class SteamUserPanel : MonoBehaviour
    {
        [SerializeField] private Image _Avatar;
        [SerializeField] private TextMeshProUGUI _PlayerName;

        [UsedImplicitly, Inject]
        private SteamFriendsInfo _SteamFriends;

        private Sprite _AvatarSprite;

        private void Update()
        {
            _PlayerName.text = _SteamFriends.PersonaName;

            Texture2D texture = _SteamFriends.LargeAvatar;
            // The sprite covers the whole texture, pivots at its centre and uses 100 pixels per
            // unit.
            Sprite sprite = Sprite.Create(
                texture,
                new Rect(0.0f, 0.0f, texture.width, texture.height),
                new Vector2(0.5f, 0.5f),
                100.0f);

            // LargeAvatar makes a new texture on every call, so the last frame's sprite and its
            // texture are destroyed.
            if (_AvatarSprite != null)
            {
                Destroy(_AvatarSprite.texture);
                Destroy(_AvatarSprite);
            }

            _AvatarSprite = sprite;
            _Avatar.sprite = sprite;
        }

        /// <summary>
        /// Releases the last sprite and its texture when the panel is destroyed, because Update no
        /// longer will.
        /// </summary>
        private void OnDestroy()
        {
            if (_AvatarSprite != null)
            {
                Destroy(_AvatarSprite.texture);
                Destroy(_AvatarSprite);
            }
        }
    }
}
