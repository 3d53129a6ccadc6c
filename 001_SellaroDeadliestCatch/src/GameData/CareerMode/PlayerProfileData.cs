/*
 * Holds the player's captain and vessel names plus text styling (font choice, color, outline and
 * underlay) and announces every change. Only the font list is serialized into the asset. All other
 * fields are NonSerialized, so they live only in memory and start from their defaults: white text
 * with black outline and underlay colors. Each setter and SetData raise OnStateChanged with a
 * DataArgs wrapping this same asset, so listeners read the whole current state from it rather than
 * a single changed value.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;
using TMPro;

namespace Sellaro.DeadliestCatch.GameData.CareerMode
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/PlayerProfileData")]
    public class PlayerProfileData : ScriptableObject
    {
        /// <summary>
        /// Event payload that carries the asset itself, not a copy of its values.
        /// </summary>
        public sealed class DataArgs
        {
            public PlayerProfileData Data { get; }

            public DataArgs(PlayerProfileData data)
            {
                Data = data;
            }
        }

        public event EventHandler<DataArgs> OnStateChanged;
        
        /// <summary>
        /// The only serialized data. FontIndex selects an entry from it.
        /// </summary>
        [SerializeField, TitleGroup("References"), BoxGroup("References/Fonts")] private TMP_FontAsset[] _Fonts;
        [System.NonSerialized, ShowInInspector, ReadOnly, FoldoutGroup("Main")] private string _CaptainName;
        [System.NonSerialized, ShowInInspector, ReadOnly, FoldoutGroup("Main")] private string _VesselName;
        /// <summary>
        /// Starts at 0, the first font.
        /// </summary>
        [System.NonSerialized, ShowInInspector, ReadOnly, FoldoutGroup("Font")] private int _FontIndex;
        [System.NonSerialized, ShowInInspector, ReadOnly, FoldoutGroup("Font")] private Color _FontColor = Color.white;

        [System.NonSerialized, ShowInInspector, ReadOnly, FoldoutGroup("Outline")] private bool _OutlineToggle;
        [System.NonSerialized, ShowInInspector, ReadOnly, FoldoutGroup("Outline")] private Color _OutlineColor = Color.black;
        /// <summary>
        /// Defaults to 0, like the underlay strength and softness below.
        /// </summary>
        [System.NonSerialized, ShowInInspector, ReadOnly, FoldoutGroup("Outline")] private float _OutlineThickness;
        
        [System.NonSerialized, ShowInInspector, ReadOnly, FoldoutGroup("Underlay")] private bool _UnderlayToggle;
        [System.NonSerialized, ShowInInspector, ReadOnly, FoldoutGroup("Underlay")] private Color _UnderlayColor = Color.black;
        [System.NonSerialized, ShowInInspector, ReadOnly, FoldoutGroup("Underlay")] private float _UnderlayStrength;
        [System.NonSerialized, ShowInInspector, ReadOnly, FoldoutGroup("Underlay")] private float _UnderlaySoftness;

        /// <summary>
        /// Has no setter, so the name changes only through SetData.
        /// </summary>
        public string CaptainName => _CaptainName;

        public string VesselName => _VesselName;

        public int FontIndex
        {
            get => _FontIndex;
            set
            {
                _FontIndex = value;
                // The setter does no equality check, so assigning the current value still raises
                // the event.
                OnStateChanged?.Invoke(this, new DataArgs(this));
            }
        }

        /// <summary>
        /// FontIndex must lie inside _Fonts. With 3 fonts the valid indexes are 0 to 2, and any
        /// other value fails when Font is read, not when it is set.
        /// </summary>
        public TMP_FontAsset Font => _Fonts[_FontIndex];

        // Colors
        public Color FontColor
        {
            get => _FontColor;
            set
            {
                _FontColor = value;
                OnStateChanged?.Invoke(this, new DataArgs(this));
            }
        }
        
        public bool OutlineToggle
        {
            get => _OutlineToggle;
            set
            {
                _OutlineToggle = value;
                OnStateChanged?.Invoke(this, new DataArgs(this));
            }
        }

        public Color OutlineColor
        {
            get => _OutlineColor;
            set
            {
                _OutlineColor = value;
                OnStateChanged?.Invoke(this, new DataArgs(this));
            }
        }
        public float OutlineThickness
        {
            get => _OutlineThickness;
            set
            {
                _OutlineThickness = value;
                OnStateChanged?.Invoke(this, new DataArgs(this));
            }
        }
        
        public bool UnderlayToggle
        {
            get => _UnderlayToggle;
            set
            {
                _UnderlayToggle = value;
                OnStateChanged?.Invoke(this, new DataArgs(this));
            }
        }

        public Color UnderlayColor
        {
            get => _UnderlayColor;
            set
            {
                _UnderlayColor = value;
                OnStateChanged?.Invoke(this, new DataArgs(this));
            }
        }
        public float UnderlayStrength
        {
            get => _UnderlayStrength;
            set
            {
                _UnderlayStrength = value;
                OnStateChanged?.Invoke(this, new DataArgs(this));
            }
        }
        public float UnderlaySoftness
        {
            get => _UnderlaySoftness;
            set
            {
                _UnderlaySoftness = value;
                OnStateChanged?.Invoke(this, new DataArgs(this));
            }
        }

        /// <summary>
        /// Returns the serialized array itself, so changing its elements changes the asset.
        /// </summary>
        public TMP_FontAsset[] Fonts => _Fonts;

        /// <summary>
        /// Sets both names and raises a single event for the pair.
        /// </summary>
        public void SetData(string captainName, string vesselName)
        {
            _CaptainName = captainName;
            _VesselName = vesselName;
            OnStateChanged?.Invoke(this, new DataArgs(this));
        }
    }
}
