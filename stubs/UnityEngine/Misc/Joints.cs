// Stand-in for UnityEngine's HingeJoint (engine not available here): values are stored, no simulation.
namespace UnityEngine
{
    public struct JointLimits
    {
        public float min { get; set; }
        public float max { get; set; }
        public float bounciness { get; set; }
    }

    public sealed class HingeJoint : Component
    {
        public Rigidbody connectedBody { get; set; }
        public Vector3 anchor { get; set; }
        public Vector3 axis { get; set; } = Vector3.right;
        public bool useLimits { get; set; }
        public JointLimits limits { get; set; }
        public float angle => 0f;
    }
}
