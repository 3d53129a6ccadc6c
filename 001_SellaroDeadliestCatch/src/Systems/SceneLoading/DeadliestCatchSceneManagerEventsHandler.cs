/*
 * Connects the scene manager's before-load and after-load hooks to UnityEvents set up in the
 * inspector. It subscribes while the component is enabled and unsubscribes when it is disabled.
 * Each handler fires its event at once and then yields one frame, which gives the scene manager a
 * coroutine it can await.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.SceneLoading
{
    public sealed class DeadliestCatchSceneManagerEventsHandler : MonoBehaviour
    {
        /// <summary>
        /// FormerlySerializedAs keeps event wiring that was saved under the older field names.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("OnBeforeLoad")]
        private UnityEvent _OnBeforeLoad;

        [SerializeField]
        [FormerlySerializedAs("OnAfterLoad")]
        private UnityEvent _OnAfterLoad;
        
        private DeadliestCatchSceneManager _SceneManager;

        //---------------------------------------------------------------------
        [Inject, UsedImplicitly]
        public void Construct(DeadliestCatchSceneManager sceneManager)
        {
            // OnEnable uses _SceneManager, so injection must have happened before the component is
            // enabled.
            _SceneManager = sceneManager;
        }
        
        //---------------------------------------------------------------------
        private void OnEnable()
        {
            _SceneManager.OnBefore.AddListener(OnBeforeHandler);
            _SceneManager.OnAfter.AddListener(OnAfterHandler);
        }

        //---------------------------------------------------------------------
        private void OnDisable()
        {
            _SceneManager.OnBefore.RemoveListener(OnBeforeHandler);
            _SceneManager.OnAfter.RemoveListener(OnAfterHandler);
        }

        //---------------------------------------------------------------------
        private IEnumerator<float> OnBeforeHandler()
        {
            // The event fires synchronously. The yield that follows waits one frame, so the
            // routine ends on the next step.
            _OnBeforeLoad.Invoke();
            yield return float.NegativeInfinity;
        }

        //---------------------------------------------------------------------
        private IEnumerator<float> OnAfterHandler()
        {
            _OnAfterLoad.Invoke();
            yield return float.NegativeInfinity;
        }
    }
}
