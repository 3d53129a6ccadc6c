/*
 * Pans and zooms the map content RectTransform inside the view rect. _Position holds the content's
 * target world position; MoveAbsolute clamps it against the view bounds, applies it and raises
 * Zoom or Drag with the resulting MoveData. Zoom runs one MEC coroutine at a time, interpolating
 * zoom and position toward a mouse-anchored target and calling MoveAbsolute each frame.
 */
using System.Collections.Generic;
using MEC;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    [System.Serializable]
    public class WorldMapView
    {
        [System.Serializable]
        public class Settings
        {
            public Camera Camera;
            public RectTransform View;
            public RectTransform Content;
        }

        private float _CurrentZoom = 1f;
        public float CurrentZoom
        {
            get => _CurrentZoom;
            // Setting this raises Zoom with zero move data but leaves content scale and position
            // untouched; CoZoom writes the field directly so its frames only raise MoveAbsolute's
            // event.
            set
            {
                _CurrentZoom = value;
                _WorldMap.Events.Zoom(_CurrentZoom, new WorldMap.MoveData()
                {
                    Absolute = Vector2.zero,
                    Relative = Vector2.zero,
                });
            }
        }

        internal readonly Settings _Settings;
        private readonly WorldMapData _Data;
        private readonly WorldMap _WorldMap;

        private Vector2 _Position;
        private CoroutineHandle _Handle;

        public WorldMapView(Settings settings, WorldMapData data, WorldMap worldMap)
        {
            _Settings = settings;
            _Data = data;
            _WorldMap = worldMap;
            _Position = Vector2.zero;
        }
        
        public void Zoom(float zoom, float baseTime)
        {
            // A new request while a zoom runs is discarded, not queued.
            if (_Handle.IsRunning)
                return;
            _Handle = Timing.RunCoroutine(CoZoom(zoom, baseTime));
        }

        public void MoveRelative(Vector2 deltaPosition)
        {
            MoveAbsolute(_Position + deltaPosition, false);
        }

        public void MoveAbsolute(Vector2 position, bool fromZoom)
        {
            _Position = position;
            // Calculate constrains
            var maxSize = _Settings.View.rect;
            var size = _Settings.Content.rect;
            
            // Half extents of the content at the current zoom, from its unscaled rect size.
            var halfX = CurrentZoom * size.width * 0.5f;
            var halfY = CurrentZoom * size.height * 0.5f;

            var minX = _Position.x - halfX;
            var maxX = _Position.x + halfX;
            var minY = _Position.y - halfY;
            var maxY = _Position.y + halfY;

            var pos = _Settings.View.position;
            var minWidth = maxSize.xMin + pos.x;
            var maxWidth = maxSize.xMax + pos.x;

            var minHeight = maxSize.yMin + pos.y;
            var maxHeight = maxSize.yMax + pos.y;

            // If the content fits inside the view on an axis it is centered on the view; otherwise
            // an edge pulled inside the view is pushed back to that view edge. Example: view x
            // from -500 to 500 at 0, half width 800, requested x 400 gives minX -400 > -500, so x
            // becomes -500 + 800 = 300.
            if (minX >= minWidth && maxX <= maxWidth)
                _Position.x = pos.x;
            else
            {
                if (minX > minWidth)
                    _Position.x = minWidth + halfX;
                if (maxX < maxWidth)
                    _Position.x = maxWidth - halfX;
            }
            
            if (minY >= minHeight && maxY <= maxHeight)
                _Position.y = pos.y;
            else
            {
                if (minY > minHeight)
                    _Position.y = minHeight + halfY;
                if (maxY < maxHeight)
                    _Position.y = maxHeight - halfY;
            }
            
            // The world position before the move is kept so Relative is the actual change after
            // clamping.
            var localPosition = _Settings.Content.position;
            _Settings.Content.position = _Position;
            
            var info = new WorldMap.MoveData()
            {
                Absolute = _Settings.Content.localPosition,
                Relative = _Settings.Content.position - localPosition,
            };
            
            if (fromZoom)
                _WorldMap.Events.Zoom(CurrentZoom, info);
            else
                _WorldMap.Events.Drag(info);
        }

        public void SetCameraDepth(float depth)
        {
            _Settings.Camera.depth = depth;
        }

        private IEnumerator<float> CoZoom(float endZoom, float time)
        {
            var startZoom = CurrentZoom;
            endZoom = Mathf.Clamp(endZoom, _Data.ZoomMin, _Data.ZoomMax);
            
            if (Mathf.Approximately(endZoom, CurrentZoom))
                yield break;

            var mousePosition = (Vector2)Input.mousePosition;
            var screenPosition = (Vector2)_Settings.Camera.WorldToScreenPoint(_Settings.Content.position);
            var startPosition = _Position;
            // Anchors zoom at the mouse: the target moves opposite the mouse's pixel offset from
            // the content's screen center, times endZoom/startZoom - 1. Example: zoom 1 to 2 with
            // the mouse 100 px right of center moves the target 100 left.
            var endPosition = _Position - (mousePosition - screenPosition) * (endZoom / startZoom - 1);

            var timer = 0f;
            while (timer <= time)
            {
                var value = timer / time;
                
                _CurrentZoom = Mathf.Lerp(startZoom, endZoom, value);
                _Settings.Content.localScale = Vector3.one * _CurrentZoom;
                _Position = Vector3.Lerp(startPosition, endPosition, value);
                
                MoveAbsolute(_Position, true);
                
                yield return Timing.WaitForOneFrame;
                // Progress uses unscaled time, so it advances when timeScale is zero, and is
                // divided by the zoom change: ZoomSpeed 2, baseTime 1 and a 0.5 change take 0.25
                // s. The Approximately check above keeps this divisor nonzero.
                timer += Time.unscaledDeltaTime * _Data.ZoomSpeed / Mathf.Abs(endZoom - startZoom);
            }

            // The loop can stop short of value 1, so the final zoom and position are set exactly.
            _CurrentZoom = endZoom;
            _Settings.Content.localScale = Vector3.one * CurrentZoom;
            _Position = endPosition;

            MoveAbsolute(_Position, true);
        }
    }
}
