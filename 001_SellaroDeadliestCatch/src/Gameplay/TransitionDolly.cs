/*
 * Runs a camera move along a Cinemachine path. The camera's tracked dolly and a dolly cart used as
 * its target are placed on the same path and moved in step, in normalized units, from one position
 * to another over a given time. The camera's priority is raised to 10000 for the move and set to
 * -1 after onEnd runs.
 */
using System;
using System.Collections.Generic;
using Cinemachine;
using MEC;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay
{

    [Serializable]
    public class TransitionDolly
    {
        #region Data

        public Settings Data { get; }
        
        [Serializable]
        public class Settings
        {
            public CinemachineVirtualCamera Camera;
            public CinemachineDollyCart Target;
            public CinemachinePath DeckToBridgePath;
            public float DeckToBridgeJourneyTime = 5;
        }

        #endregion

        public TransitionDolly(Settings settings)
        {
            Data = settings;
        }

        public void Transition(CinemachinePath path, float time, float from, float to, Action onBegin, Action onEnd)
        {
            // Starts the coroutine on MEC's Timing and returns at once; iterate TransitionCo
            // directly to wait for the move to finish.
            Timing.RunCoroutine(TransitionCo(path, time, from, to, onBegin, onEnd));
        }

        public IEnumerator<float> TransitionCo(CinemachinePath path, float time, float from, float to, Action onBegin, Action onEnd)
        {
            var dolly = Data.Camera.GetCinemachineComponent<CinemachineTrackedDolly>();
            dolly.m_Path = path;
            dolly.m_PositionUnits = CinemachinePathBase.PositionUnits.Normalized;
            dolly.m_PathPosition = 0;

            var target = Data.Target;
            target.m_PositionUnits = CinemachinePathBase.PositionUnits.Normalized;
            target.m_Path = path;
            target.m_Position = 0;
            target.m_Speed = 0;

            var composer = Data.Camera.GetCinemachineComponent<CinemachineComposer>();
            // The Z offset is +1 when moving forward (to greater than from) and -1 when moving
            // backward; Mathf.Sign also returns 1 when to equals from.
            composer.m_TrackedObjectOffset = new Vector3(0, 0, Mathf.Sign(to - from));
            Data.Camera.Priority = 10000;

            onBegin?.Invoke();
            
            var counter = 0.0f;
            while (counter < 1.0f)
            {
                var lerp = Mathf.Lerp(from, to, counter);
                target.m_Position = lerp;
                dolly.m_PathPosition = lerp;
                yield return 0;
                // counter runs from 0 to 1. With time 5 at 60 frames per second, it grows by about
                // 0.0033 each frame, so the move takes roughly 300 frames.
                counter += Time.deltaTime / time;
            }

            onEnd?.Invoke();
            Data.Camera.Priority = -1;
        }
    }
}
