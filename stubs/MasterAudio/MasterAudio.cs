// Stand-in for DarkTonic's MasterAudio: sound groups and playlist controllers by name; no audio plays.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        private static readonly Dictionary<string, AudioGroupInfo> _Groups = new Dictionary<string, AudioGroupInfo>();
        private static readonly Dictionary<string, string> _Playlists = new Dictionary<string, string>();

        /// <summary>The named sound group; a group not met before is made with one voice (a group with one sound).</summary>
        public static AudioGroupInfo GetGroupInfo(string sType)
        {
            if (!_Groups.TryGetValue(sType, out AudioGroupInfo info))
                _Groups[sType] = info = new AudioGroupInfo(new MasterAudioGroup { TotalVoices = 1 });
            return info;
        }

        /// <summary>Plays a sound of the group; there are no clips here, so it ends at once and no voice stays busy.</summary>
        public static void PlaySoundAndForget(string sType) { }

        public static void PlaySound3DAtTransformAndForget(string sType, Transform sourceTrans) { }

        /// <summary>Stops the group's playing sounds; none keep playing here.</summary>
        public static void StopAllOfSound(string sType) { }

        /// <summary>Switches the named playlist controller to the named playlist.</summary>
        public static void ChangePlaylistByName(string playlistControllerName, string playlistName) =>
            _Playlists[playlistControllerName] = playlistName;
    }

    public class AudioGroupInfo
    {
        public AudioGroupInfo(MasterAudioGroup group) => Group = group;

        public MasterAudioGroup Group { get; }
    }

    public class MasterAudioGroup
    {
        public int ActiveVoices { get; }

        public int TotalVoices { get; internal set; }
    }

    [Serializable]
    public class AudioEventGroup
    {
    }
}
