using System;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Audio
{
    /// <summary>
    /// Keeps the controller name in one asset, so playlists share it instead of each repeating the
    /// string.
    /// </summary>
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Audio/PlaylistControllerName")]
    public sealed class PlaylistControllerName : ScriptableObject
    {
        /// <summary>
        /// Name of the playlist controller. Used when changing the controlled playlist.
        /// </summary>    
        public String Name => _PlaylistControllerName;

        [SerializeField]
        private String _PlaylistControllerName;
    }
}
