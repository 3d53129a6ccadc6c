/*
 * Holds the four volume levels as stored_int values and converts them to and from a plain
 * serializable Data object. Serialize copies each current Value into a new Data, and Deserialize
 * casts its argument back to Data and writes each field through Notify.
 */
using Sellaro.DeadliestCatch.Systems.Settings;
using Sirenix.OdinInspector;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Settings
{
    [Serializable]
    public sealed class AudioSettings : ISettings
    {
        [InlineEditor(InlineEditorModes.GUIOnly)] public stored_int MasterVolume;
        [InlineEditor(InlineEditorModes.GUIOnly)] public stored_int MusicVolume;
        [InlineEditor(InlineEditorModes.GUIOnly)] public stored_int SFXVolume;
        [InlineEditor(InlineEditorModes.GUIOnly)] public stored_int UIVolume;

        public object Serialize()
        {
            return new Data
            {
                MasterVolume = MasterVolume.Value,
                MusicVolume = MusicVolume.Value,
                SFXVolume = SFXVolume.Value,
                UIVolume = UIVolume.Value
            };
        }

        public void Deserialize(object obj)
        {
            // The cast throws InvalidCastException if obj is not a Data; a null obj gives a null
            // data, and the first field access then throws.
            var data = (Data)obj;
            MasterVolume.Notify = data.MasterVolume;
            MusicVolume.Notify = data.MusicVolume;
            SFXVolume.Notify = data.SFXVolume;
            UIVolume.Notify = data.UIVolume;
        }

        [Serializable]
        public sealed class Data
        {
            public int MasterVolume;
            public int MusicVolume;
            public int SFXVolume;
            public int UIVolume;
        }
    }
}
