using System;
using UnityEngine;
using UnityEngine.Audio;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.Settings
{
    /// <summary>
    ///     Controls the binding of the AudioSettings MainVolume, MusicVolume, SFXVolume, and UIVolume properties  to the
    ///     AudioMixer
    /// </summary>
    public sealed class AudioSettingsController : IInitializable, IDisposable
    {
        private readonly AudioSettings _Settings;
        private readonly AudioMixer _AudioMixer;

        public AudioSettingsController(AudioSettings settings, AudioMixer audioMixer)
        {
            _Settings = settings;
            _AudioMixer = audioMixer;
        }

        /// <summary>
        /// Listeners are attached before the first apply, so the mixer reflects current values from
        /// the start.
        /// </summary>
        void IInitializable.Initialize()
        {
            _Settings.MasterVolume.OnValueChanged += OnMasterVolumeChanged;
            _Settings.MusicVolume.OnValueChanged += OnMusicVolumeChanged;
            _Settings.SFXVolume.OnValueChanged += OnSFXVolumeChanged;
            _Settings.UIVolume.OnValueChanged += OnUIVolumeChanged;

            // Pushes the loaded values once, since subscribing alone does not fire.
            OnMasterVolumeChanged(_Settings.MasterVolume.Value);
            OnMusicVolumeChanged(_Settings.MusicVolume.Value);
            OnSFXVolumeChanged(_Settings.SFXVolume.Value);
            OnUIVolumeChanged(_Settings.UIVolume.Value);
        }

        void IDisposable.Dispose()
        {
            _Settings.MasterVolume.OnValueChanged -= OnMasterVolumeChanged;
            _Settings.MusicVolume.OnValueChanged -= OnMusicVolumeChanged;
            _Settings.SFXVolume.OnValueChanged -= OnSFXVolumeChanged;
            _Settings.UIVolume.OnValueChanged -= OnUIVolumeChanged;
        }

        private void OnMasterVolumeChanged(int value)
        {
            // Our unit value is from 0 .. 100, gonna convert it to 0 .. 1
             _AudioMixer.SetFloat("MasterVolume", ConvertToDecibel(value * 0.01f));
        }

        private void OnMusicVolumeChanged(int value)
        {
            // Our unit value is from 0 .. 100, gonna convert it to 0 .. 1
            _AudioMixer.SetFloat("MusicVolume", ConvertToDecibel(value * 0.01f));
        }

        private void OnSFXVolumeChanged(int value)
        {
            // Our unit value is from 0 .. 100, gonna convert it to 0 .. 1
            _AudioMixer.SetFloat("SFXVolume", ConvertToDecibel(value * 0.01f));
        }

        private void OnUIVolumeChanged(int value)
        {
            // Our unit value is from 0 .. 100, gonna convert it to 0 .. 1
            _AudioMixer.SetFloat("UIVolume", ConvertToDecibel(value * 0.01f));
        }

        /// <summary>
        /// Converts linear gain 0..1 to decibels, e.g. 0.5 gives about -6 dB, 1 gives 0 dB.
        /// </summary>
        private static float ConvertToDecibel(float value)
        {
            // Log10 of zero is negative infinity, so silence is clamped to -80 dB, the mixer's
            // floor.
            if (Math.Abs(value) < Mathf.Epsilon)
                return -80.0f;
            return Mathf.Log10(value) * 20.0f;
        }
    }
}
