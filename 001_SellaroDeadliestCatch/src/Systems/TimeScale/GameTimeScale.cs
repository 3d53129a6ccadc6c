using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.TimeScale
{
    /// <summary> Service that can be used to Pause/Resume the game. </summary>
    /// <remarks> Intended for the consumption of other services. </remarks>
    public sealed class GameTimeScale
    {
        #region Events
        /// <summary>
        /// Delegate (callback) that will be called when the <see cref="Pause"/> method is successful.
        /// </summary>
        public event Action              OnPause;

        /// <summary>
        /// Delegate (callback) that will be called when the <see cref="Resume"/> method is
        /// successful.
        /// </summary>
        public event Action              OnResume;

        #endregion

        private float                    _CachedTimeScale;

        /// <summary>
        /// Checked in registration order; the first one returning false stops the check and the
        /// call fails.
        /// </summary>
        private readonly List<Func<bool>> _PauseValidators;
        private readonly List<Func<bool>> _ResumeValidators;

        //---------------------------------------------------------------------
        /// <summary>
        /// Registers a validator delegate (callback) that will be called before
        /// <see cref="Pause"/> method is executed.
        /// <para/>
        /// If any of the registered validators return false, the <see cref="Pause"/> method would
        /// not be successful.
        /// <para/>
        /// <b>Remarks:</b> The order (priority) of validators is determined by the order by which
        /// they were registered. Duplicate registrations are not allowed.
        /// </summary>
        /// <param name="validator">
        /// A delegate (callback) that will be called before the <see cref="Pause"/> method executes.
        /// Causing the <see cref="Pause"/> method to not be executed; should the delegate return
        /// false.
        /// </param>
        /// <exception cref="ArgumentException">When the delegate has already been added.</exception>
        public void RegisterPauseValidator([NotNull] Func<bool> validator)
        {
            RegisterValidatorFor(validator, _PauseValidators);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Unregisters a validator delegate (callback) that was registered for
        /// <see cref="Pause"/> method.
        /// </summary>
        /// <param name="validator">
        /// The delegate (callback) already registered using
        /// <see cref="RegisterPauseValidator"/> that will be removed.
        /// </param>
        /// <exception cref="ArgumentException">When the delegate does not exist.</exception>
        public void UnregisterPauseValidator([NotNull] Func<bool> validator)
        {
            UnregisterValidatorFor(validator, _PauseValidators);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Registers a validator delegate (callback) that will be called before
        /// <see cref="Resume"/> method is executed.
        /// <para/>
        /// If any of the registered validators return false, the <see cref="Resume"/> method would
        /// not be successful.
        /// <para/>
        /// <b>Remarks:</b> The order (priority) of validators is determined by the order by which
        /// they were registered. Duplicate registrations are not allowed.
        /// </summary>
        /// <param name="validator">
        /// A delegate (callback) that will be called before the <see cref="Resume"/> method
        /// executes. Causing the <see cref="Resume"/> method to not be executed; should the
        /// delegate return false.
        /// </param>
        /// <exception cref="ArgumentException">When the delegate has already been added.</exception>
        public void RegisterResumeValidator([NotNull] Func<bool> validator)
        {
            RegisterValidatorFor(validator, _ResumeValidators);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Unregisters a validator delegate (callback) that was registered for <see cref="Resume"/>
        /// method.
        /// </summary>
        /// <param name="validator">
        /// The delegate (callback) already registered using
        /// <see cref="RegisterResumeValidator"/> that will be removed.
        /// </param>
        /// <exception cref="ArgumentException">When the delegate does not exist.</exception>
        public void UnregisterResumeValidator([NotNull] Func<bool> validator)
        {
            UnregisterValidatorFor(validator, _ResumeValidators);
        }

        //---------------------------------------------------------------------
        /// <summary> Pauses the game. </summary>
        /// <param name="force"> Skips all validators registered with <see cref="RegisterPauseValidator"/> method if true. </param>
        /// <returns> Whether the game has successfully paused. </returns>
        public bool Pause(bool force = false)
        {
            // Already paused (or scale at or below zero): refuse, so the cached scale from the
            // first pause is not overwritten with zero.
            if (UnityEngine.Time.timeScale <= 0d)
            {
                return false;
            }

            if (!force)
            {
                foreach (var validator in _PauseValidators)
                {
                    if (!validator())
                    {
                        return false;
                    }
                }
            }

            // Cached so Resume restores the scale in effect before pausing, e.g. 0.5 stays 0.5
            // rather than becoming 1.
            _CachedTimeScale = UnityEngine.Time.timeScale;
            SetTimeScale(0f);
            // Raised only after timeScale is already zero, so handlers see the paused state.
            OnPause?.Invoke();
            
            return true;
        }

        //---------------------------------------------------------------------
        /// <summary> Resumes the game. </summary>
        /// <param name="force"> Skips all validators registered with <see cref="RegisterResumeValidator"/> method if true. </param>
        /// <returns> Whether the game has successfully resumed. </returns>
        public bool Resume(bool force = false)
        {
            // Only resumes from a scale of zero; resuming while running returns false without
            // calling validators.
            if (!Mathf.Approximately(UnityEngine.Time.timeScale, 0f))
            {
                return false;
            }

            if (!force)
            {
                foreach (var validator in _ResumeValidators)
                {
                    if (!validator())
                    {
                        return false;
                    }
                }
            }
            
            // If the game was paused by setting timeScale directly, this restores the value cached
            // at the last Pause or at construction.
            SetTimeScale(_CachedTimeScale);
            OnResume?.Invoke();
            
            return true;
        }
        
        //---------------------------------------------------------------------
        [UsedImplicitly]
        internal GameTimeScale()
        {
            _PauseValidators = new List<Func<bool>>();
            _ResumeValidators = new List<Func<bool>>();
            // Gives Resume a sensible value even when Pause was never called through this service.
            _CachedTimeScale = UnityEngine.Time.timeScale;
        }

        //---------------------------------------------------------------------
        private void SetTimeScale(float value)
        {
            UnityEngine.Time.timeScale = value;
        }

        //---------------------------------------------------------------------
        private void RegisterValidatorFor(Func<bool> validator, List<Func<bool>> validatorList)
        {
            // Delegate equality compares target and method, so the same method on the same
            // instance counts as a duplicate.
            if (validatorList.Contains(validator))
            {
                throw new ArgumentException("Validator was previously registered!");
            }

            validatorList.Add(validator);
        }

        //---------------------------------------------------------------------
        private void UnregisterValidatorFor(Func<bool> validator, List<Func<bool>> validatorList)
        {
            if (!validatorList.Contains(validator))
            {
                throw new ArgumentException("Validator was not previously registered");
            }

            validatorList.Remove(validator);
        }
    }

    //---------------------------------------------------------------------
    internal sealed class GameTimeScaleInstaller : MonoInstaller
    {
        //---------------------------------------------------------------------
        public override void InstallBindings()
        {
            // Resolved from a sub-container, yet AsSingle still means one shared instance for all
            // consumers of this container.
            Container
                .Bind<GameTimeScale>()
                .FromSubContainerResolve()
                .ByMethod(InstallGameTimeScale)
                .AsSingle();
        }
        
        //---------------------------------------------------------------------
        private void InstallGameTimeScale(DiContainer subContainer)
        {
            subContainer.Bind<GameTimeScale>().AsSingle();
        }
    }
}
