// Host-facing engine API (stands in for the engine's player loop); game code never uses this namespace.
using System;
using UnityEngine;

namespace Stubs.Engine
{
    public static class PlayerLoop
    {
        static float s_FixedAccumulator;

        public static event Action BeforeUpdate;
        public static event Action FixedUpdate;
        public static event Action Update;
        public static event Action LateUpdate;

        /// <summary>Set by Application.Quit(); the host stops stepping and calls Shutdown().</summary>
        public static bool QuitRequested { get; private set; }

        public static event Action QuitRequestedEvent;

        internal static void RequestQuit()
        {
            QuitRequested = true;
            QuitRequestedEvent?.Invoke();
        }

        /// <summary>Advances one frame of deltaTime unscaled seconds.</summary>
        public static void Step(float deltaTime)
        {
            float scaled = Math.Min(deltaTime, UnityEngine.Time.maximumDeltaTime) * UnityEngine.Time.timeScale;
            UnityEngine.Time.frameCount++;
            UnityEngine.Time.unscaledDeltaTime = deltaTime;
            UnityEngine.Time.unscaledTime += deltaTime;
            UnityEngine.Time.realtimeSinceStartup += deltaTime;
            UnityEngine.Time.time += scaled;
            UnityEngine.Input.BeginFrame();

            SceneData.ProcessQueue();
            BeforeUpdate?.Invoke();
            EngineCore.RunStarts();

            s_FixedAccumulator += scaled;
            float fixedStep = UnityEngine.Time.fixedDeltaTime;
            UnityEngine.Time.deltaTime = fixedStep;
            UnityEngine.Time.inFixedTimeStep = true;
            while (fixedStep > 0f && s_FixedAccumulator >= fixedStep)
            {
                s_FixedAccumulator -= fixedStep;
                UnityEngine.Time.fixedTime += fixedStep;
                EngineCore.RunPhase(LoopPhase.FixedUpdate);
                FixedUpdate?.Invoke();
                UnityEngine.Animator.TickAll(true);
                if (UnityEngine.Physics.autoSimulation) UnityEngine.Physics.Step(fixedStep);
                Coroutines.Tick(Coroutines.Point.FixedUpdate);
            }
            UnityEngine.Time.inFixedTimeStep = false;
            UnityEngine.Time.deltaTime = scaled;

            EngineCore.RunStarts();
            EngineCore.RunPhase(LoopPhase.Update);
            Update?.Invoke();
            UnityEngine.AI.NavMeshAgent.TickAll(UnityEngine.Time.deltaTime);
            Coroutines.Tick(Coroutines.Point.Update);
            UnityEngine.Animator.TickAll(false);

            EngineCore.RunStarts();
            EngineCore.RunPhase(LoopPhase.LateUpdate);
            LateUpdate?.Invoke();

            Coroutines.Tick(Coroutines.Point.EndOfFrame);
            EngineCore.ProcessPendingDestroys();
        }

        /// <summary>Runs Awake/OnEnable of everything the build action creates only after it returns (as a scene load does).</summary>
        public static void DeferAwake(Action build)
        {
            EngineCore.BeginDefer();
            try
            {
                build();
            }
            finally
            {
                EngineCore.EndDefer();
            }
        }

        /// <summary>OnApplicationQuit on every live behaviour, Application.quitting, then destroys every object and closes every scene;
        /// a later start begins anew, its time at normal speed and its resources loaded again.</summary>
        public static void Shutdown()
        {
            EngineCore.Broadcast(m => m.OnApplicationQuit);
            UnityEngine.Application.RaiseQuitting();
            EngineCore.DestroyEverything();
            SceneData.CloseAll();
            QuitRequested = false;
            UnityEngine.Time.timeScale = 1f;
            Resources.Clear();
        }

        public static void SetFocus(bool focused)
        {
            EngineCore.BroadcastBool(m => m.OnApplicationFocus, focused);
            UnityEngine.Application.RaiseFocus(focused);
        }
    }
}
