/*
 * Holds gameplay options as stored values and copies them into and out of a flat serializable Data
 * object, together with the controller mappings kept by GameInput. Serialize reads each Value and
 * asks GameInput for its current maps. Deserialize writes each field back through Notify,
 * substitutes a fallback where a value is missing or invalid, and then restores the controller
 * maps.
 */
using System;
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.DeadliestCatch.Systems.Settings;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Settings
{
    [Serializable]
    public sealed class GameplaySettings : ISettings
    {
        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_float FOV;
        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_float MouseSensitivity;
        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_string Language;
        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_bool UseMetric;
        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_int GameHourInRealMinutes;
        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_bool InvertYAxis;
        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_float CameraAcceleration;
        [InlineEditor(InlineEditorModes.GUIOnly)]
        public stored_float CameraDeceleration;

        public object Serialize()
        {
            return new Data
            {
                FOV = FOV.Value,
                MouseSensitivity = MouseSensitivity.Value,
                Language = Language.Value,
                UseMetric = UseMetric.Value,
                GameHourInRealMinutes = GameHourInRealMinutes.Value,
                InvertYAxis = InvertYAxis.Value,
                CameraAcceleration = CameraAcceleration.Value,
                CameraDeceleration = CameraDeceleration.Value,
                ControllerMapping = GameInput.StoreControllerMaps()
            };
        }

        public void Deserialize(object obj)
        {
            var data = (Data)obj;
            // Non-positive numbers count as absent, which covers JSON that lacked the field and
            // left it at 0; for example an FOV of 0 becomes 60, while 75 passes through unchanged.
            FOV.Notify = data.FOV <= 0 ? 60 : data.FOV;
            MouseSensitivity.Notify = data.MouseSensitivity <= 0 ? 0.5f : data.MouseSensitivity;
            // Only a null language falls back to en-US.
            Language.Notify = data.Language == null ? "en-US" : data.Language;
            // Booleans have no invalid value, so a missing field simply reads as false.
            UseMetric.Notify = data.UseMetric;
            GameHourInRealMinutes.Notify = data.GameHourInRealMinutes <= 0 ? 25 : data.GameHourInRealMinutes;
            InvertYAxis.Notify = data.InvertYAxis;
            CameraAcceleration.Notify = data.CameraAcceleration <= 0 ? 0.1f : data.CameraAcceleration;
            CameraDeceleration.Notify = data.CameraDeceleration <= 0 ? 0.05f : data.CameraDeceleration;

            // Controller maps are restored after all stored values have been set.
            GameInput.RestoreControllerMaps(data.ControllerMapping);
        }

        [Serializable]
        public sealed class Data
        {
            public float FOV;
            public float MouseSensitivity;
            public string Language;
            public bool UseMetric;
            public int GameHourInRealMinutes;
            public bool InvertYAxis;
            public float CameraAcceleration;
            public float CameraDeceleration;
            /// <summary>
            /// JsonUtility only writes this nested field if GameInput.State is itself serializable.
            /// </summary>
            public GameInput.State ControllerMapping;
        }
    }
}
