using DarkTonic.MasterAudio;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Systems.Transpose;
using UnityEngine;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData.Audio
{
    /// <summary>
    /// Holds a specific sound effect group name
    /// and provides methods to play or stop it.
    /// </summary>
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Audio/Sound Effects/SoundEffect")]
    public sealed class SoundEffect : ScriptableObject
    {
        /// <summary>
        /// Gets the configured sound effect group name.
        /// </summary>
        public string SoundEffectName => _SoundEffectName;

        /// <summary>
        /// Plays the configured sound effect.
        /// </summary>
        [UsedInInspector("Bound to UnityEvents")]
        public void PlaySoundEffect2D()
        {
            // Plays only when the group has a free voice, so extra requests are dropped instead of
            // cutting off a sound that is already playing.
            var groupInfo = MasterAudio.GetGroupInfo(_SoundEffectName);
            if (groupInfo.Group.ActiveVoices < groupInfo.Group.TotalVoices)
            {
                MasterAudio.PlaySoundAndForget(_SoundEffectName);
            }
        }

        /// <summary>
        /// Plays the configured sound effect at the configured transpose link destination.
        /// </summary>
        /// <param name="transform">The sound destination (or a parent with a TransposeLink).</param>
        [UsedInInspector("Bound to UnityEvents")]
        public void PlaySoundEffect3D(Transform transform)
        {
            var groupInfo = MasterAudio.GetGroupInfo(_SoundEffectName);
            if (groupInfo.Group.ActiveVoices < groupInfo.Group.TotalVoices)
            {
                // A TransposeLink on the transform, or on a parent, sends the sound to its
                // destination.
                var transposeLink = transform.Get<TransposeLink>();
                if (transposeLink == null)
                {
                    // Without a link, the sound plays at the given transform itself.
                    MasterAudio.PlaySound3DAtTransformAndForget(_SoundEffectName, transform);
                    return;
                }

                MasterAudio.PlaySound3DAtTransformAndForget(_SoundEffectName, transposeLink.Destination);
            }
        }

        /// <summary>
        /// Stops all the sounds of given effect.
        /// </summary>
        [UsedInInspector("Bound to UnityEvents")]
        public void StopSoundEffect() => MasterAudio.StopAllOfSound(_SoundEffectName);

        /// <summary>
        /// Must match a Master Audio sound group name.
        /// </summary>
        [SerializeField]
        private string _SoundEffectName;
    }
}
