// Stand-in for Unity's physics (colliders, rigidbodies, raycasts, collisions): there is no geometry, so casts hit nothing; bodies keep their values.
// A test raises a contact itself, e.g. view.SendMessage("OnCollisionEnter2D", new Collision2D(otherCollider)).
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds => new Bounds(transform.position + center, Vector3.Scale(size, transform.lossyScale));
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    // Forces change the velocity as one physics step would (Force/Acceleration over Time.fixedDeltaTime); positions aren't integrated.
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1f;
        public bool isKinematic;
        Vector3 Change(Vector3 f, ForceMode m) => isKinematic ? Vector3.zero : m == ForceMode.Force ? f / mass * Time.fixedDeltaTime
            : m == ForceMode.Acceleration ? f * Time.fixedDeltaTime : m == ForceMode.Impulse ? f / mass : f;
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Change(force, mode);
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += Change(torque, mode);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, mass = 1f;
        public bool isKinematic;
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (!isKinematic) velocity += mode == ForceMode2D.Force ? force / mass * Time.fixedDeltaTime : force / mass;
        }
    }

    public class HingeJoint2D : Behaviour { }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = -1) { hit = default; return false; }
    }

    public class Collision2D
    {
        public Collision2D(Collider2D collider) { this.collider = collider; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
    }
}
