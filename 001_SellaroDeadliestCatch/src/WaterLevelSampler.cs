/*
 * Tracks where the water surface crosses this object's local up axis using an UltimateWater
 * WaterSample. It exposes that point with a velocity, a submersion depth and a three-way state.
 * Each FixedUpdate samples the water at the last sampled point's x and z and takes the surface
 * height in this transform's local space. It eases toward that height, clamps it between
 * _MinimumHeight and _MaximumHeight, and rebuilds Position from the result. The sample is created
 * and started in Start, which FixedUpdate depends on.
 */
using Sirenix.OdinInspector;
using UltimateWater;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch
{
    public sealed class WaterLevelSampler : MonoBehaviour
    {
        [Inject] private Water _Water;

        [BoxGroup("Settings")] public float Smoothing = 20;
        [BoxGroup("Settings")] public float ReboundMultiplier = 1;
        [BoxGroup("Settings")] public float DampingMultiplier = 1;
        [BoxGroup("Settings")] public Mode AxisMode = Mode.FixedAxis;
        [SerializeField, BoxGroup("Settings")] private float _MinimumHeight = -1f;
        [SerializeField, BoxGroup("Settings")] private float _MaximumHeight = 1f;

        [SerializeField, BoxGroup("Debug")] private float _Gizmos = 1;

        [SerializeField, HideInInspector] private Transform _Transform;

        private WaterSample _WaterSample;

        /// <summary>
        /// This is both the exposed Position and the x/z used for the next water query, so the
        /// query point moves with the surface point along the up axis.
        /// </summary>
        private Vector3 _SampledPosition;

        private float _Target;

        [ShowInInspector, BoxGroup("Preview"), ReadOnly] public Vector3 Position => _SampledPosition;

        [ShowInInspector, BoxGroup("Preview"), ReadOnly] private float _SampledHeight;
        [ShowInInspector, BoxGroup("Preview"), ReadOnly] public float Velocity { get; private set; } = 0f;
        private float _PreviousSampledHeight;

        [ShowInInspector, BoxGroup("Preview"), ReadOnly] public float Submersion { get; private set; } = 0f;

        [ShowInInspector, BoxGroup("Preview"), ReadOnly] public SubmersionState State { get; private set; }

        public enum Mode
        {
            FixedAxis, FreeAxis
        }

        public enum SubmersionState
        {
            TotallyUnderWater, PartiallyUnderWater, AboveWater
        }

        private void Awake()
        {
            _Transform = GetComponent<Transform>();
        }

        private void Start()
        {
            Vector3 samplePos = _SampledPosition;
            _WaterSample = new(_Water, WaterSample.DisplacementMode.HeightAndForces, 1f);
            _WaterSample.Start(samplePos.x, samplePos.z);
        }

        private void OnEnable()
        {
            // Resetting the previous height on enable stops the height change built up while
            // disabled from showing as a velocity spike.
            _PreviousSampledHeight = _SampledHeight;
        }

        private void FixedUpdate()
        {
            // Rotation handling
            if (AxisMode == Mode.FixedAxis) _Transform.rotation = Quaternion.identity;

            // Evaluation
            Vector3 samplePos = _SampledPosition;
            Vector3 sampledPosition = default;
            Vector3 forces = default;
            // Fills sampledPosition with the water surface point at this x/z at the water's
            // current time.
            _WaterSample.GetAndResetFast(samplePos.x, samplePos.z, _Water.Time, ref sampledPosition, ref forces);
            // Only the local y is kept: the surface height along this object's up, relative to its
            // origin. In FixedAxis mode the rotation was just reset to identity, so local up is
            // world up.
            _Target = _Transform.InverseTransformPoint(sampledPosition).y;

            // Lerp uses t = Smoothing * deltaTime. At the default 20 with a 0.02 s step, t is 0.4,
            // so each step closes 40% of the gap. A t of 1 or more jumps straight to the target
            // because Lerp clamps t.
            _SampledHeight = Mathf.Lerp(_SampledHeight, _Target, Smoothing * Time.deltaTime);
            _SampledHeight = Mathf.Clamp(_SampledHeight, _MinimumHeight, _MaximumHeight);

            // The clamp comes first, so these tests catch heights sitting exactly on a limit. At
            // the minimum the state is AboveWater, at the maximum TotallyUnderWater, and in
            // between PartiallyUnderWater.
            if (_SampledHeight <= _MinimumHeight)
            {
                _SampledHeight = _MinimumHeight;
                State = SubmersionState.AboveWater;
            }
            else if (_SampledHeight >= _MaximumHeight)
            {
                _SampledHeight = _MaximumHeight;
                State = SubmersionState.TotallyUnderWater;
            }
            else State = SubmersionState.PartiallyUnderWater;

            // Position is rebuilt from the clamped height. Submersion then measures its world-y
            // rise over the minimum point: with minimum -1, height 0.5 and up equal to world up,
            // it is 1.5.
            _SampledPosition = PointAt(_SampledHeight);

            // Velocity in units/second
            float delta = _SampledHeight - _PreviousSampledHeight;
            // Velocity is the change in clamped height over one step: a rise of 0.01 in a 0.02 s
            // step gives 0.5 units per second. It stays at 0 while the height rests on a limit.
            Velocity = delta / Time.deltaTime;

            // Submersion
            Submersion = _SampledPosition.y - PointAt(_MinimumHeight).y;

            _PreviousSampledHeight = _SampledHeight;
        }

        private void Reset()
        {
            if (_Transform == null) _Transform = GetComponent<Transform>();
        }

        private void OnDrawGizmos()
        {
            // Outside play mode the point is recomputed from _SampledHeight, so the gizmo and
            // anything reading Position in the editor get a current value.
            if (!Application.isPlaying)
            {
                _Transform = GetComponent<Transform>();
                _SampledPosition = PointAt(_SampledHeight);
            }

            Vector3 minPos = PointAt(_MinimumHeight);
            Vector3 maxPos = PointAt(_MaximumHeight);
            float gizmos = 0.5f * _Gizmos;

            Gizmos.color = new(0.5f, 0.5f, 0.5f, 1f);
            Gizmos.DrawSphere(minPos, gizmos);
            Gizmos.DrawSphere(maxPos, gizmos);
            Gizmos.DrawLine(minPos, maxPos);

            Gizmos.color = new(0.3f, 0.7f, 1f, 1f);
            Gizmos.DrawSphere(_SampledPosition, gizmos);
        }

        /// <summary>
        /// transform.up is unit length, so height is a world distance from the origin along that
        /// axis.
        /// </summary>
        private Vector3 PointAt(float height)
        {
            return _Transform.position + _Transform.up * height;
        }
    }
}
