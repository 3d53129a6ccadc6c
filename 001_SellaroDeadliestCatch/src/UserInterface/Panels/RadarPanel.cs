/*
 * Draws a radar whose compass face and ship marker rotate with the player's and the vessel's
 * headings. It also places one pointer for each crab pot that is in the water. Start measures the
 * pointer container and the pointer prefab once, and Update then recomputes the rotations and
 * calls UpdateRadarPointers every frame. The dictionary maps each in-water pot to its spawned
 * pointer: entries are added as pots appear and destroyed when pots leave the water.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Player;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.Structure;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public sealed class RadarPanel : Panel
    {
        #region Messages

        public sealed class ShowMessage {}

        #endregion

        [Inject] private RadarSettings _RadarSettings;
        [Inject] private Vessel _Vessel;
        [Inject] private Gameplay.Player.CharacterController _Character;
        [Inject] private CrabPotSystem _CrabPotSystem;

        [SerializeField] private RectTransform _CompassFace;
        [SerializeField] private RectTransform _ShipMarker;
        [SerializeField] private GameObject _CrabPotPointerPrefab;
        [SerializeField] private float _Scale;

        /// <summary>
        /// Added to the player's yaw, so the compass face is turned half a turn from the raw
        /// heading.
        /// </summary>
        private const float _PlayerRotationOffset = -180;

        /// <summary>
        /// Half the container's width sets the radar radius in UI units. The pointer width keeps
        /// rim-pinned pointers inside that edge.
        /// </summary>
        private float _HalfWidth, _PointerWidth;
        private readonly Dictionary<CrabPot, RectTransform> _CrabPotPointers = new Dictionary<CrabPot, RectTransform>();

        private void Start()
        {
            _HalfWidth = _CrabPotPointerPrefab.transform.parent.GetComponent<RectTransform>().rect.width * 0.5f;
            _PointerWidth = _CrabPotPointerPrefab.GetComponent<RectTransform>().rect.width;

            UpdateRadarPointers();
        }

        private void Update()
        {
            float playerZAngle = PlayerRotationToRadarZAngle(_Character.CharacterRotation);
            float shipZAngle = ShipRotationToRadarZAngle(_Vessel.Rotation);

            // Example: a player yaw of 90 and a ship yaw of 30 give a face angle of 90 - 180 + 30
            // = -60 degrees and a marker angle of -30.
            _CompassFace.localRotation = Quaternion.Euler(0, 0, playerZAngle + shipZAngle);
            _ShipMarker.localRotation = Quaternion.Euler(0, 0, -shipZAngle);

            UpdateRadarPointers();
        }

        private float ShipRotationToRadarZAngle(Quaternion shipRotation)
        {
            return shipRotation.eulerAngles.y;
        }

        private float PlayerRotationToRadarZAngle(Quaternion playerRotation)
        {
            return playerRotation.eulerAngles.y + _PlayerRotationOffset;
        }

        private void UpdateRadarPointers()
        {
            foreach (CrabPot crabPot in _CrabPotSystem.All)
            {
                // A pot that leaves the water loses its pointer, so a pot that is set again later
                // gets a fresh one.
                if (crabPot.WorldState != CrabPot.WorldStateEnum.InWater)
                {
                    if (_CrabPotPointers.ContainsKey(crabPot))
                    {
                        Destroy(_CrabPotPointers[crabPot].gameObject);
                        _CrabPotPointers.Remove(crabPot);
                    }
                    
                    continue;
                }

                if (!_CrabPotPointers.ContainsKey(crabPot))
                {
                    CreateRadarPointer(crabPot);
                }
                
                Vector3 offset = crabPot.Position - _Vessel.Position;
                // The horizontal x/z offset is divided by the serialized scale times the settings'
                // maximum modifier. For example, an offset of (200, 0, 100) with scale 2 and
                // modifier 5 gives (20, 10).
                Vector2 scaledPosition = new Vector2(offset.x, offset.z) / (_Scale * _RadarSettings.ScaleModifier.GetMax());

                // Pots beyond the radius are pinned to the rim along their world direction, inset
                // by half a pointer width, and rotated toward the container. A zero offset never
                // reaches the division here, because its distance is 0.
                if (Vector2.Distance(scaledPosition, Vector2.zero) > _HalfWidth)
                {
                    Vector3 clampedPosition = offset / offset.magnitude * (_HalfWidth - (_PointerWidth * 0.5f));
                    _CrabPotPointers[crabPot].localPosition = new Vector2(clampedPosition.x, clampedPosition.z);

                    Vector3 delta = _CrabPotPointerPrefab.transform.parent.position - _CrabPotPointers[crabPot].position;
                    float angle = Mathf.Atan2(delta.y, delta.x) * Mathf.Rad2Deg;
                    _CrabPotPointers[crabPot].rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                    continue;
                }

                _CrabPotPointers[crabPot].localPosition = scaledPosition;
            }
        }

        private void CreateRadarPointer(CrabPot crabPot)
        {
            // Copies are parented beside the template with their local layout kept.
            // SetActive(true) shows each copy whatever the template's own active state is.
            GameObject newPointer = Instantiate(_CrabPotPointerPrefab, _CrabPotPointerPrefab.transform.parent, worldPositionStays: false);
            newPointer.SetActive(true);
            
            _CrabPotPointers.Add(crabPot, newPointer.GetComponent<RectTransform>());
        }
    }
}
