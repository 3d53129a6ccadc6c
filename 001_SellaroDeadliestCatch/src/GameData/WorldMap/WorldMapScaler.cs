/*
 * Keeps a map marker's transform in step with the world map: Refresh places and rotates it from a
 * world position and yaw, and Awake subscribes to zoom and drag events, then applies the current
 * zoom once. Each zoom sets its scale to 1/zoom, so zoom 2 gives 0.5, and positions _Image from
 * the move data plus the accumulated drag offset.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    public class WorldMapScaler : MonoBehaviour
    {
        public float X = 0.2f;
        
        [SerializeField] private RectTransform _Image;
        [Inject] private WorldMap _WorldMap;
        
        private RectTransform _RectTransform;
        private Vector3 _Offset;

        public void Refresh(Vector3 position, Quaternion rotation)
        {
            if (_WorldMap == null)
                return;
            
            if (_RectTransform == null)
                _RectTransform = GetComponent<RectTransform>();
            
            var uiSpace = _WorldMap.WorldToUISpace(position);            
            _RectTransform.localPosition = uiSpace;
            // World yaw is clockwise seen from above while UI z rotation is counterclockwise,
            // hence the negation.
            _RectTransform.localRotation = Quaternion.Euler(0f, 0f, -rotation.eulerAngles.y);
        }

        private void Awake()
        {
            _RectTransform = GetComponent<RectTransform>();
            _WorldMap.Events.OnZoom += OnZoom;
            _WorldMap.Events.OnDrag += OnMove;
            
            OnZoom(_WorldMap.View.CurrentZoom, new WorldMap.MoveData()
            {
                Absolute = Vector2.zero,
                Relative = Vector2.zero,
            });
        }

        private void OnDestroy()
        {
            _WorldMap.Events.OnZoom -= OnZoom;
            _WorldMap.Events.OnDrag -= OnMove;
        }

        private void OnZoom(float value, WorldMap.MoveData moveData)
        {
            _RectTransform.localScale = Vector3.one / value;
            _Image.localPosition = -(Vector3)moveData.Absolute + _Offset;
        }

        private void OnMove(WorldMap.MoveData moveData)
        {
            // Drag offsets accumulate here and only reach _Image on the next zoom event.
            _Offset += (Vector3)moveData.Relative;
        }
    }
}
