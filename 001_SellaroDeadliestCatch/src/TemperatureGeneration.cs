/*
 * Renders a procedural temperature pattern through one material into two render textures: a
 * black-to-white greyscale one and a cold-to-hot colored one. The pattern's depth coordinate comes
 * from game time through the injected calendar. Update renders again whenever the minute value
 * from GetSpan changes, or every frame when forced. Greyscale2D gives a CPU-readable copy of the
 * greyscale texture and reads it back again when the minute changes.
 */
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch
{
	public class TemperatureGeneration : MonoBehaviour
    {
        /// <summary>
        /// Shader property IDs are looked up once and shared by all instances, avoiding string
        /// lookups on every Set call.
        /// </summary>
        private static readonly int _HighId = Shader.PropertyToID("_High");
        private static readonly int _LowId = Shader.PropertyToID("_Low");
        private static readonly int _ZId = Shader.PropertyToID("_Z");

        [SerializeField, BoxGroup("Settings")] private float _TimeScale = 1.0f;
        [SerializeField, BoxGroup("Settings")] private Color _Cold = Color.blue;
        [SerializeField, BoxGroup("Settings")] private Color _Hot = Color.red;
        
        [SerializeField, BoxGroup("References")] private RenderTexture _Greyscale;
        [SerializeField, BoxGroup("References")] private RenderTexture _Colored;
        [SerializeField, BoxGroup("References")] private Material _Material;
        
        /// <summary>
        /// When set, Update renders every frame even if the minute has not changed.
        /// </summary>
        [SerializeField, BoxGroup("Debug")] private bool _ForceUpdate;
        
        [Inject]
        private CalendarFacade _Calendar;

        private Texture2D _Greyscale2D;
        
        /// <summary>
        /// A random shift of the pattern's depth coordinate; it is chosen only when Greyscale2D is
        /// first read.
        /// </summary>
        [ShowInInspector]
        private float _TimeOffset;
        
        /// <summary>
        /// The minute last rendered by Update and the minute last read back into _Greyscale2D.
        /// </summary>
        private int _CurrentStamp;
        private int _OutputStamp;

        public Texture2D Greyscale2D
        {
            get
            {
                int span = GetSpan();
                
                // First read: picks the offset, creates a texture sized to _Greyscale, renders,
                // and copies the pixels back.
                if (_Greyscale2D == null)
                {
                    _TimeOffset = Random.Range(0.0f, 100.0f);
                    _Greyscale2D = new Texture2D(_Greyscale.width, _Greyscale.height);
                    Render(span);
                    // ReadPixels reads from the active render texture, so _Greyscale is made
                    // active for the copy and the active target is cleared afterwards.
                    RenderTexture.active = _Greyscale;
                    _Greyscale2D.ReadPixels(new Rect(0, 0, _Greyscale2D.width, _Greyscale2D.height), 0, 0);
                    _Greyscale2D.Apply();
                    RenderTexture.active = null;
                    _OutputStamp = span;
                }

                // Re-reads whatever was last rendered into _Greyscale, which Update keeps current
                // for the minute; this getter does not render itself.
                if (span != _OutputStamp)
                {
                    RenderTexture.active = _Greyscale;
                    _Greyscale2D.ReadPixels(new Rect(0, 0, _Greyscale2D.width, _Greyscale2D.height), 0, 0);
                    _Greyscale2D.Apply();
                    RenderTexture.active = null;
                    _OutputStamp = span;
                }
                
                return _Greyscale2D;
            }
        }

        public RenderTexture Colored => _Colored;
        
        /// <summary>
        /// The material is shared by both blits, so its colors are set just before each one. It is
        /// left with the cold and hot colors, which matches what OnValidate sets.
        /// </summary>
        public void Render(float time)
        {
            _Material.SetFloat(_ZId, _TimeOffset + time * _TimeScale);
            _Material.SetColor(_LowId, Color.black);
            _Material.SetColor(_HighId, Color.white);
            // A null source blit fills the target with the material's output.
            Graphics.Blit(null, _Greyscale, _Material);

            _Material.SetColor(_LowId, _Cold);
            _Material.SetColor(_HighId, _Hot);
            Graphics.Blit(null, _Colored, _Material);
        }

        private void OnDestroy()
        {
            // The Texture2D is created in code, so it must be destroyed here to free it.
            Destroy(_Greyscale2D);
        }

        private void Update()
        {
            int span = GetSpan();
            if (_CurrentStamp != span || _ForceUpdate)
            {
                Render(span);
                _CurrentStamp = span;
            }
        }

        private void OnValidate()
        {
            if (_Material == null)
            {
                return;
            }
            
            _Material.SetColor(_LowId, _Cold);
            _Material.SetColor(_HighId, _Hot);
        }

        private GameDateTime _Date => _Calendar.GameDateTime;

        /// <summary>
        /// TimeSpan.Minutes is only the minutes part (0 to 59), not the total, so an elapsed time
        /// of 2 h 5 min gives 5. The value therefore cycles and changes once per game minute.
        /// </summary>
        private int GetSpan()
        {
            var span = new System.TimeSpan(_Date.Current.Ticks - _Date.StartDateTime.Ticks);
            return span.Minutes;
        }
    }
}
