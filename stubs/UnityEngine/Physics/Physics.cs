// Stand-in for UnityEngine's physics (engine not available here): colliders as axis-aligned bounds; bodies fall and land, triggers report overlaps, queries answer from the colliders (or from the host's Stubs.Engine.PhysicsQueries.Raycast while set).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Ignore = 1,
        Collide = 2
    }

    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public enum RigidbodyInterpolation
    {
        None = 0,
        Interpolate = 1,
        Extrapolate = 2
    }

    public enum CollisionDetectionMode
    {
        Discrete = 0,
        Continuous = 1,
        ContinuousDynamic = 2,
        ContinuousSpeculative = 3
    }

    public struct Ray
    {
        Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin { get; set; }

        public Vector3 direction
        {
            get => m_Direction;
            set => m_Direction = value.normalized;
        }

        public Vector3 GetPoint(float distance) => origin + m_Direction * distance;

        public override string ToString() => "Origin: " + origin + ", Dir: " + m_Direction;
    }

    public struct RaycastHit
    {
        public RaycastHit(Collider collider, Vector3 point, Vector3 normal, float distance)
        {
            this.collider = collider;
            this.point = point;
            this.normal = normal;
            this.distance = distance;
        }

        public Collider collider { get; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
    }

    public class PhysicMaterial : Object
    {
        public float dynamicFriction { get; set; } = 0.6f;
        public float staticFriction { get; set; } = 0.6f;
        public float bounciness { get; set; }
    }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] bool m_IsTrigger;

        public Collider() => LiveComponents.s_Colliders.Add(this);

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public bool isTrigger { get => m_IsTrigger; set => m_IsTrigger = value; }
        public PhysicMaterial sharedMaterial { get; set; }
        public PhysicMaterial material { get => sharedMaterial; set => sharedMaterial = value; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public Vector3 ClosestPoint(Vector3 position) => bounds.ClosestPoint(position);
        public Vector3 ClosestPointOnBounds(Vector3 position) => bounds.ClosestPoint(position);

        internal bool Active => !m_Destroyed && m_Enabled && m_GameObject.activeInHierarchy;

        /// <summary>Ray against the collider's bounds; a ray starting inside them does not hit, as in the engine.</summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            if (!Active) return false;
            // Only the axis-aligned bounds are tested, so spheres, capsules and rotated boxes are
            // hit at their bounding-box faces and corners, where Unity tests the collider's true
            // shape.
            Bounds b = bounds;
            Vector3 o = ray.origin, d = ray.direction, normal = Vector3.zero;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < b.min[i] || o[i] > b.max[i]) return false;
                    continue;
                }
                float t1 = (b.min[i] - o[i]) / d[i], t2 = (b.max[i] - o[i]) / d[i];
                if (Mathf.Min(t1, t2) > near)
                {
                    near = Mathf.Min(t1, t2);
                    axis = i;
                }
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            if (axis < 0 || near > far || near < 0f || near > maxDistance) return false;
            normal[axis] = d[axis] > 0f ? -1f : 1f;
            hitInfo = new RaycastHit(this, ray.GetPoint(near), normal, near);
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;

        public Vector3 center { get => m_Center; set => m_Center = value; }
        public Vector3 size { get => m_Size; set => m_Size = value; }
        public override Bounds bounds => Physics.WorldBox(transform, m_Center, m_Size);
    }

    public class SphereCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;

        public Vector3 center { get => m_Center; set => m_Center = value; }
        public float radius { get => m_Radius; set => m_Radius = value; }

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float scale = Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
                return new Bounds(transform.TransformPoint(m_Center), Vector3.one * (2f * m_Radius * scale));
            }
        }
    }

    public class CapsuleCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;
        [SerializeField] float m_Height = 2f;
        [SerializeField] int m_Direction = 1;

        public Vector3 center { get => m_Center; set => m_Center = value; }
        public float radius { get => m_Radius; set => m_Radius = value; }
        public float height { get => m_Height; set => m_Height = value; }
        public int direction { get => m_Direction; set => m_Direction = value; }

        public override Bounds bounds
        {
            get
            {
                Vector3 size = Vector3.one * (2f * m_Radius);
                size[m_Direction] = Mathf.Max(m_Height, 2f * m_Radius);
                return Physics.WorldBox(transform, m_Center, size);
            }
        }
    }

    /// <summary>Its mesh counts as the unit cube around the object (bounds from placement and scale).</summary>
    public class MeshCollider : Collider
    {
        [SerializeField] Mesh m_Mesh;
        [SerializeField] bool m_Convex;

        public Mesh sharedMesh { get => m_Mesh; set => m_Mesh = value; }
        public bool convex { get => m_Convex; set => m_Convex = value; }
        public override Bounds bounds => Physics.WorldBox(transform, Vector3.zero, Vector3.one);
    }

    public class Rigidbody : Component
    {
        [SerializeField] float m_Mass = 1f;
        [SerializeField] float m_Drag;
        [SerializeField] float m_AngularDrag = 0.05f;
        [SerializeField] bool m_UseGravity = true;
        [SerializeField] bool m_IsKinematic;
        Vector3 m_Acceleration, m_VelocityChange;

        public Rigidbody() => LiveComponents.s_Bodies.Add(this);

        public bool isKinematic
        {
            get => m_IsKinematic;
            set
            {
                if (value && !m_IsKinematic) velocity = m_Acceleration = m_VelocityChange = Vector3.zero;
                m_IsKinematic = value;
            }
        }

        public bool detectCollisions { get; set; } = true;
        public bool useGravity { get => m_UseGravity; set => m_UseGravity = value; }
        public float mass { get => m_Mass; set => m_Mass = value; }
        public float drag { get => m_Drag; set => m_Drag = value; }
        public float angularDrag { get => m_AngularDrag; set => m_AngularDrag = value; }
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public Vector3 centerOfMass { get; set; }
        public float maxAngularVelocity { get; set; } = 7f;
        public RigidbodyConstraints constraints { get; set; }
        public RigidbodyInterpolation interpolation { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public Quaternion rotation
        {
            get => transform.rotation;
            set => transform.rotation = value;
        }

        /// <summary>
        /// These move the transform at once, while Unity applies MovePosition and MoveRotation
        /// during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
        public void MoveRotation(Quaternion rot) => transform.rotation = rot;

        /// <summary>Applied on the next physics step; kinematic bodies take no forces.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (m_IsKinematic) return;
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration) m_Acceleration += mode == ForceMode.Force ? force / m_Mass : force;
            else m_VelocityChange += mode == ForceMode.Impulse ? force / m_Mass : force;
        }

        /// <summary>
        /// The position is ignored, so an off-centre force gives no spin here; Unity also applies
        /// the torque that the offset produces.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) => AddForce(force, mode);
        /// <summary>
        /// Empty, so torque is dropped and angularVelocity is left as set, unlike Unity.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);
        /// <summary>
        /// Sleeping is not modelled: these do nothing and IsSleeping is always false, while Unity
        /// puts bodies at rest to sleep and reports it.
        /// </summary>
        public void Sleep() { }
        public void WakeUp() { }
        public bool IsSleeping() => false;

        /// <summary>One step: forces, gravity, drag (more below the sea), then the move, landing on the highest solid met below.</summary>
        internal void Step(float dt, Physics.Shape[] shapes, Vector3 min, Vector3 max)
        {
            // Only linear motion is integrated here: constraints, angularVelocity,
            // maxAngularVelocity, centerOfMass, interpolation and collisionDetectionMode play no
            // part in this step, where Unity applies them.
            Vector3 v = velocity + m_VelocityChange + (m_Acceleration + (m_UseGravity ? Physics.gravity : Vector3.zero)) * dt;
            m_Acceleration = m_VelocityChange = Vector3.zero;
            v /= 1f + (m_Drag + (transform.position.y < 0f ? Physics.WaterDrag : 0f)) * dt;
            Vector3 move = v * dt;
            // Contact is resolved only downward onto the tops of solids, so sideways and upward
            // moves pass through other colliders, and no OnCollision messages are sent, unlike
            // Unity.
            if (min.y <= max.y && move.y < 0f)
            {
                float top = float.NegativeInfinity, middle = (min.y + max.y) * 0.5f;
                for (int i = 0; i < shapes.Length; i++)
                {
                    ref Physics.Shape s = ref shapes[i];
                    // A solid counts from above while the body's centre is above its centre (so a body sunk into it is put back on top).
                    if (min.y + move.y <= s.Max.y && middle >= (s.Min.y + s.Max.y) * 0.5f && s.Max.y > top && min.x < s.Max.x && max.x > s.Min.x
                        && min.z < s.Max.z && max.z > s.Min.z && !ReferenceEquals(s.Body, this) && !s.Collider.isTrigger) top = s.Max.y;
                }
                if (top > float.NegativeInfinity)
                {
                    move.y = top - min.y;
                    Vector3 slide = new Vector3(v.x, 0f, v.z);
                    // Friction is a fixed 0.6 with no bounce, and no PhysicMaterial is read,
                    // whereas Unity combines the two colliders' materials.
                    float friction = 0.6f * Physics.gravity.magnitude * dt;
                    v = slide.magnitude > friction ? slide - slide.normalized * friction : Vector3.zero;
                }
            }
            velocity = v;
            transform.position += move;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        public const int IgnoreRaycastLayer = 4;

        /// <summary>Extra drag on bodies below the sea (y &lt; 0): they sink at about gravity / WaterDrag.</summary>
        internal const float WaterDrag = 4f;

        static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public static bool autoSimulation { get; set; } = true;
        public static bool queriesHitTriggers { get; set; } = true;

        public static void Simulate(float step) => Step(step);
        /// <summary>
        /// Both are empty, so ignored pairs and layers still land on each other and still trigger,
        /// unlike Unity.
        /// </summary>
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) { }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignoreLayers = true) { }

        /// <summary>World axis-aligned bounds of a local box.</summary>
        internal static Bounds WorldBox(Transform t, Vector3 center, Vector3 size)
        {
            Quaternion rotation = t.rotation;
            Vector3 scale = t.lossyScale, extent = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                Vector3 axis = Vector3.zero;
                axis[i] = size[i] * scale[i];
                axis = rotation * axis;
                extent += new Vector3(Mathf.Abs(axis.x), Mathf.Abs(axis.y), Mathf.Abs(axis.z));
            }
            return new Bounds(t.position + rotation * Vector3.Scale(scale, center), extent);
        }

        internal struct Shape
        {
            public Collider Collider;
            public Vector3 Min, Max;
            public Rigidbody Body;

            public bool Touches(Shape o) => Min.x <= o.Max.x && Max.x >= o.Min.x && Min.y <= o.Max.y && Max.y >= o.Min.y && Min.z <= o.Max.z && Max.z >= o.Min.z;
        }

        /// <summary>The colliders that take part now (enabled, active, on no body with collisions off), with their bounds.</summary>
        static Shape[] Shapes()
        {
            LiveComponents.s_Colliders.RemoveAll(c => c.m_Destroyed);
            List<Shape> shapes = new List<Shape>();
            foreach (Collider c in LiveComponents.s_Colliders)
            {
                if (!c.Active) continue;
                Rigidbody body = c.attachedRigidbody;
                Bounds b = c.bounds;
                if (body == null || body.detectCollisions) shapes.Add(new Shape { Collider = c, Min = b.min, Max = b.max, Body = body });
            }
            return shapes.ToArray();
        }

        /// <summary>The fixed step's physics: non-kinematic bodies move, then trigger enters and exits are sent.</summary>
        internal static void Step(float dt)
        {
            LiveComponents.s_Bodies.RemoveAll(b => b.m_Destroyed);
            Shape[] shapes = Shapes();
            Dictionary<Rigidbody, Shape> solids = new Dictionary<Rigidbody, Shape>();
            foreach (Shape shape in shapes)
            {
                if (shape.Body is null || shape.Collider.isTrigger) continue;
                Shape union = solids.TryGetValue(shape.Body, out Shape u) ? new Shape { Min = Vector3.Min(u.Min, shape.Min), Max = Vector3.Max(u.Max, shape.Max) } : shape;
                solids[shape.Body] = union;
            }
            foreach (Rigidbody body in LiveComponents.s_Bodies.ToArray())
            {
                if (body.m_Destroyed || body.isKinematic || !body.gameObject.activeInHierarchy) continue;
                Shape own = solids.TryGetValue(body, out Shape found) ? found : new Shape { Min = Vector3.positiveInfinity, Max = Vector3.negativeInfinity };
                body.Step(dt, shapes, own.Min, own.Max);
            }
            shapes = Shapes();
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < shapes.Length; i++)
            {
                ref Shape a = ref shapes[i];
                if (!a.Collider.isTrigger) continue;
                for (int j = 0; j < shapes.Length; j++)
                {
                    ref Shape b = ref shapes[j];
                    // Pairs need a body on one side and two different bodies, as in the engine.
                    if (j == i || (b.Collider.isTrigger && j < i) || (a.Body is null && b.Body is null) || ReferenceEquals(a.Body, b.Body)) continue;
                    if (a.Touches(b)) touching.Add(i < j ? (a.Collider, b.Collider) : (b.Collider, a.Collider));
                }
            }
            HashSet<(Collider, Collider)> before = s_Touching;
            s_Touching = touching;
            // Only enter and exit are sent; Unity also sends OnTriggerStay each step while a pair
            // overlaps.
            foreach ((Collider a, Collider b) in touching)
            {
                if (!before.Contains((a, b))) SendTrigger("OnTriggerEnter", a, b);
            }
            foreach ((Collider a, Collider b) in before)
            {
                // A pair that ends because a collider was destroyed, disabled or deactivated gets no exit, as in the engine.
                if (!touching.Contains((a, b)) && Array.Exists(shapes, x => x.Collider == a) && Array.Exists(shapes, x => x.Collider == b)) SendTrigger("OnTriggerExit", a, b);
            }
        }

        static void SendTrigger(string message, Collider a, Collider b)
        {
            Send(message, a, b);
            Send(message, b, a);
        }

        /// <summary>To the behaviours of the collider's object and of its body's object, disabled ones too, as the engine does.</summary>
        static void Send(string message, Collider self, Collider other)
        {
            if (!self.Active || !other.Active) return;
            Rigidbody body = self.attachedRigidbody;
            List<Component> receivers = new List<Component>(self.gameObject.m_Components);
            if (body != null && body.gameObject != self.gameObject) receivers.AddRange(body.gameObject.m_Components);
            foreach (Component c in receivers)
            {
                if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) EngineCore.InvokeByName(mb, message, other);
            }
        }

        /// <summary>Queries see every enabled collider on an active object (those of bodies with collisions off too).</summary>
        static IEnumerable<Collider> Queried(int layerMask, QueryTriggerInteraction q)
        {
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            LiveComponents.s_Colliders.RemoveAll(c => c.m_Destroyed);
            return LiveComponents.s_Colliders.Where(c => c.Active && (layerMask & (1 << c.gameObject.layer)) != 0 && (triggers || !c.isTrigger)).ToArray();
        }

        static RaycastHit[] Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction q)
        {
            Func<Ray, float, int, RaycastHit[]> hook = Stubs.Engine.PhysicsQueries.Raycast;
            List<RaycastHit> hits = new List<RaycastHit>();
            if (hook != null) hits.AddRange(hook(new Ray(origin, direction), maxDistance, layerMask) ?? new RaycastHit[0]);
            else
            {
                Ray ray = new Ray(origin, direction);
                foreach (Collider c in Queried(layerMask, q))
                {
                    if (c.Raycast(ray, out RaycastHit hit, maxDistance)) hits.Add(hit);
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Cast(origin, direction, maxDistance, layerMask, queryTriggerInteraction).Length > 0;

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            RaycastHit[] hits = Cast(origin, direction, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = hits.Length > 0 ? hits[0] : default;
            return hits.Length > 0;
        }

        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(ray.origin, ray.direction, maxDistance, layerMask, queryTriggerInteraction);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Cast(ray.origin, ray.direction, maxDistance, layerMask, queryTriggerInteraction);

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Cast(origin, direction, maxDistance, layerMask, queryTriggerInteraction);

        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => RaycastNonAlloc(ray.origin, ray.direction, results, maxDistance, layerMask, queryTriggerInteraction);

        public static int RaycastNonAlloc(Vector3 origin, Vector3 direction, RaycastHit[] results, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Fill(Cast(origin, direction, maxDistance, layerMask, queryTriggerInteraction), results);

        /// <summary>
        /// The radius is ignored and a thin ray is cast, where Unity sweeps a sphere of that radius
        /// and reports what it would touch.
        /// </summary>
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(ray, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);

        static int Fill<TItem>(TItem[] found, TItem[] results)
        {
            int n = Math.Min(found.Length, results.Length);
            Array.Copy(found, results, n);
            return n;
        }

        static Collider[] Overlap(Func<Bounds, bool> touches, int layerMask, QueryTriggerInteraction q)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Queried(layerMask, q))
            {
                if (touches(c.bounds)) found.Add(c);
            }
            return found.ToArray();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Overlap(b => (b.ClosestPoint(position) - position).sqrMagnitude <= radius * radius, layerMask, queryTriggerInteraction);

        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Fill(OverlapSphere(position, radius, layerMask, queryTriggerInteraction), results);

        /// <summary>The box is taken axis-aligned (orientation is not applied).</summary>
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation = default, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Overlap(b => b.Intersects(new Bounds(center, halfExtents * 2f)), layerMask, queryTriggerInteraction);

        public static int OverlapBoxNonAlloc(Vector3 center, Vector3 halfExtents, Collider[] results)
            => Fill(OverlapBox(center, halfExtents), results);

        public static int OverlapBoxNonAlloc(Vector3 center, Vector3 halfExtents, Collider[] results, Quaternion orientation, int mask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Fill(OverlapBox(center, halfExtents, orientation, mask, queryTriggerInteraction), results);

        public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => OverlapSphere(position, radius, layerMask, queryTriggerInteraction).Length > 0;
    }

    [Serializable]
    public struct LayerMask
    {
        [SerializeField] int m_Mask;

        public int value
        {
            get => m_Mask;
            set => m_Mask = value;
        }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? Stubs.Engine.PhysicsQueries.LayerNames[layer] ?? "" : "";

        public static int NameToLayer(string layerName)
        {
            string[] names = Stubs.Engine.PhysicsQueries.LayerNames;
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] == layerName && !string.IsNullOrEmpty(layerName)) return i;
            }
            return -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer >= 0) mask |= 1 << layer;
            }
            return mask;
        }
    }
}

namespace Stubs.Engine
{
    public static class PhysicsQueries
    {
        /// <summary>While set, answers Physics.Raycast*/SphereCast instead of the colliders: (ray, maxDistance, layerMask) → hits (null = none).</summary>
        public static Func<UnityEngine.Ray, float, int, UnityEngine.RaycastHit[]> Raycast;

        /// <summary>Layer names by index (Unity's built-in layers preset) for LayerMask.NameToLayer/GetMask/LayerToName.</summary>
        public static readonly string[] LayerNames = CreateLayerNames();

        static string[] CreateLayerNames()
        {
            string[] names = new string[32];
            names[0] = "Default";
            names[1] = "TransparentFX";
            names[2] = "Ignore Raycast";
            names[4] = "Water";
            names[5] = "UI";
            return names;
        }
    }
}
