/*
 * Switches the audio mixer between two snapshots when the active Cinemachine camera changes.
 * Becoming the wheelhouse camera blends to the enter snapshot, and any other camera blends to the
 * exit snapshot, both over the same transition time.
 */
using Sellaro.Core;
using Cinemachine;
using UnityEngine;
using UnityEngine.Audio;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData.Audio
{

    /// <summary>
    /// Handles changing snapshots in mixer when entering to the ship's wheelhouse.
    /// </summary>
    public sealed class WheelhouseSnapshotHandler : MonoBehaviour
    {
        [SerializeField, BoxGroup("Snapshots")]
        private AudioMixerSnapshot _EnterWheelhouseSnapshot;

        [SerializeField, BoxGroup("Snapshots")]
        private AudioMixerSnapshot _ExitWheelhouseSnapshot;

        [SerializeField, BoxGroup("Snapshots")]
        private float _TransitionTime;

        [SerializeField]
        private CinemachineVirtualCamera _WheelhouseCamera;

        [UsedInInspector]
        public void OnActiveCameraChanged(ICinemachineCamera to, ICinemachineCamera from)
        {
            // The cast makes this a reference comparison through the interface, so every camera
            // other than the wheelhouse one takes the exit branch.
            if (to == (ICinemachineCamera)_WheelhouseCamera)
            {
                _EnterWheelhouseSnapshot.TransitionTo(_TransitionTime);
                return;
            }

            _ExitWheelhouseSnapshot.TransitionTo(_TransitionTime);
        }
    }
}
