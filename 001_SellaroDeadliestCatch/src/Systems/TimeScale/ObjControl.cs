/*
 * Demonstrates GameTimeScale's validators and events. It registers pause and resume validators
 * that read two flags, and it listens for pause and resume. After each successful pause, resume
 * stays blocked for a number of real-time seconds and further pauses stay blocked until the pause
 * button is used again. Everything registered in Start is removed in OnDestroy.
 */
using System.Collections;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.TimeScale
{
    public class ObjControl : MonoBehaviour
    {
        /// <summary>
        /// Real-time seconds after a pause during which ResumeValidator returns false. The default
        /// is 5.
        /// </summary>
        [SerializeField] private float _DelayResumeSeconds = 5.0f;
        [SerializeField] private bool _Pause = true;
        [SerializeField] private bool _Resume = true;

        private GameTimeScale _GameTimeScale;

        //---------------------------------------------------------------------
        private void Start()
        {
            // Uses _GameTimeScale, so Construct must have been called before Start. Registering
            // the same validator twice would throw.
            _GameTimeScale.RegisterPauseValidator(PauseValidator);
            _GameTimeScale.RegisterResumeValidator(ResumeValidator);

            _GameTimeScale.OnResume += HandleResume;
            _GameTimeScale.OnPause += HandlePause;
        }

        //---------------------------------------------------------------------
        private void HandleResume()
        {
            Debug.Log($"RESUMED rotating");
        }

        //---------------------------------------------------------------------
        private void HandlePause()
        {
            // The coroutine is started by name, so the string must match the method name.
            StartCoroutine(nameof(DelayedValidatorResume));
        }

        //---------------------------------------------------------------------
        private IEnumerator DelayedValidatorResume()
        {
            _Resume = false;
            // A real-time wait is needed because timeScale is 0 after a pause, and a scaled wait
            // would never finish.
            yield return new WaitForSecondsRealtime(_DelayResumeSeconds);
            print("you can now resume");
            // Clearing _Pause blocks any pause that does not come through OnBtnPause, which sets
            // the flag again first.
            _Pause = false;
            _Resume = true;
        }

        //---------------------------------------------------------------------
        private void OnDestroy()
        {
            // Unregistering throws if the validator is not registered, so this relies on Start
            // having run.
            _GameTimeScale.UnregisterPauseValidator(PauseValidator);
            _GameTimeScale.UnregisterResumeValidator(ResumeValidator);
            _GameTimeScale.OnResume -= HandleResume;
            _GameTimeScale.OnPause -= HandlePause;
        }

        //---------------------------------------------------------------------
        private bool PauseValidator()
        {
            return _Pause;
        }

        //---------------------------------------------------------------------
        private bool ResumeValidator()
        {
            return _Resume;
        }

        //---------------------------------------------------------------------
        public void OnBtnPause()
        {
            // Setting the flag first makes PauseValidator pass even after DelayedValidatorResume
            // has cleared it.
            _Pause = true;
            _GameTimeScale.Pause();
        }

        //---------------------------------------------------------------------
        public void OnBtnResume()
        {
            // Returns false, with no effect, during the delay after a pause or when the game is
            // not paused.
            _GameTimeScale.Resume();
        }

        //---------------------------------------------------------------------
        [Inject]
        public void Construct(GameTimeScale gameTimeScale)
        {
            _GameTimeScale = gameTimeScale;
        }
    }
}
