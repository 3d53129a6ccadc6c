/*
 * A ScriptableObject asset that groups gameplay, audio and graphics settings and persists them in
 * PlayerPrefs as one JSON string per group, plus the application version. Save serializes each
 * group through its Serialize method and JsonUtility. Load reads the strings back, parses each
 * into its group's Data type and hands it to that group's Deserialize. On initialization, if any
 * of the four keys is missing, the asset's current values are saved first, so Load reads values
 * written in this run. Apply is a save followed by a reload.
 */
using Sellaro.DeadliestCatch.Systems.Settings;
using Sirenix.OdinInspector;
using System;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.Settings
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Settings")]
    public sealed class GameSettings : ScriptableObject, IInitializable
    {
        [SerializeField]
        [BoxGroup("Gameplay")]
        [InlineProperty]
        [HideLabel]
        private GameplaySettings _GameplaySettings = default;

        [SerializeField]
        [BoxGroup("Audio")]
        [InlineProperty]
        [HideLabel]
        private AudioSettings _AudioSettings = default;

        [SerializeField]
        [BoxGroup("Graphics")]
        [InlineProperty]
        [HideLabel]
        private GraphicsSettings _GraphicsSettings = default;

        public GameplaySettings GameplaySettings => _GameplaySettings;
        public AudioSettings AudioSettings => _AudioSettings;
        public GraphicsSettings GraphicsSettings => _GraphicsSettings;

        [UsedImplicitly]
        void IInitializable.Initialize()
        {
            // Exists requires all four keys, so a partial set, for example only the version key,
            // also triggers a full save that overwrites the keys already there.
            if (!Exists())
            {
                Save();
            }

            Load();
        }

        private const string _CommonPath = "Sellaro.DeadliestCatch.Systems.Settings.";
        private const string _VersionPath = _CommonPath + "Version";
        private const string _GameplayPath = _CommonPath + "GameplayData";
        private const string _AudioPath = _CommonPath + "AudioData";
        private const string _GraphicsPath = _CommonPath + "GraphicsData";

        [Button]
        [BoxGroup("Debug")]
        public void Save()
        {
            var gameplayObj = _GameplaySettings.Serialize();
            var audioObj = _AudioSettings.Serialize();
            var graphicsObj = _GraphicsSettings.Serialize();

            // ToJson writes the public fields of each Data object that Serialize returned.
            var gameplayJson = JsonUtility.ToJson(gameplayObj);
            var audioJson = JsonUtility.ToJson(audioObj);
            var graphicsJson = JsonUtility.ToJson(graphicsObj);

            PlayerPrefs.SetString(_GameplayPath, gameplayJson);
            PlayerPrefs.SetString(_AudioPath, audioJson);
            PlayerPrefs.SetString(_GraphicsPath, graphicsJson);
            // The version key is also one of the four markers that Exists checks.
            PlayerPrefs.SetString(_VersionPath, Application.version);

            Debug.Log("GameSettings: saved to PlayerPrefs");
        }

        [BoxGroup("Debug")]
        [Button]
        public void Load()
        {
            var gameplayJson = PlayerPrefs.GetString(_GameplayPath);
            var audioJson = PlayerPrefs.GetString(_AudioPath);
            var graphicsJson = PlayerPrefs.GetString(_GraphicsPath);

            // Each string is parsed into the Data type of its own group, matching the key it was
            // saved under.
            var gameplayData = JsonUtility.FromJson<GameplaySettings.Data>(gameplayJson);
            var audioData = JsonUtility.FromJson<AudioSettings.Data>(audioJson);
            var graphicsData = JsonUtility.FromJson<GraphicsSettings.Data>(graphicsJson);

            // GameplaySettings.Deserialize also replaces non-positive numbers with fallback values
            // at this point.
            _GameplaySettings.Deserialize(gameplayData);
            _AudioSettings.Deserialize(audioData);
            _GraphicsSettings.Deserialize(graphicsData);

            Debug.Log("GameSettings: loaded from PlayerPrefs");
        }

        [BoxGroup("Debug")]
        [Button]
        public void Clear()
        {
            // Only the stored keys are removed and the in-memory values stay, so the next
            // Initialize finds Exists false and saves those values again.
            PlayerPrefs.DeleteKey(_VersionPath);
            PlayerPrefs.DeleteKey(_GameplayPath);
            PlayerPrefs.DeleteKey(_AudioPath);
            PlayerPrefs.DeleteKey(_GraphicsPath);

            Debug.Log("GameSettings: cleared PlayerPrefs");
        }

        public bool Exists()
        {
            return PlayerPrefs.HasKey(_VersionPath) && PlayerPrefs.HasKey(_GameplayPath) &&
                   PlayerPrefs.HasKey(_AudioPath) && PlayerPrefs.HasKey(_GraphicsPath);
        }

        public void Apply()
        {
            // Save runs first so the current values round-trip through JSON and each group's
            // Deserialize, which applies its fallbacks and writes through Notify.
            Save();
            Load();

            Debug.Log("GameSettings: applied settings");
        }
    }
}
