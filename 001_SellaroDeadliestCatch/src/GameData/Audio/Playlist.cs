using DarkTonic.MasterAudio;
using UnityEngine;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData.Audio
{
    /// <summary>
    /// Holds an specific playlist name for an specific playlist controller.
    /// </summary>
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Audio/Play Lists/Playlist")]
    public sealed class Playlist : ScriptableObject
    {
        /// <summary>
        /// Name of the playlist to play.
        /// </summary>
        public string PlaylistName => _PlaylistName;

        /// <summary>
        /// Must match a playlist name configured in Master Audio.
        /// </summary>
        [SerializeField]
        private string _PlaylistName;

        [SerializeField]
        private PlaylistControllerName _PlaylistControllerName;

        /// <summary>
        /// Starts the playback of the playlist acording to its control name. 
        /// </summary>
        public void PlayPlaylist()
        {
            // This marker value makes the call a no-op, keeping the playlist that is already
            // playing.
            if ("~only~".Equals(PlaylistName))
            {
                return;
            }

            // Switches the playlist on the named controller.
            MasterAudio.ChangePlaylistByName(_PlaylistControllerName.Name, PlaylistName);
        }
    }
}
