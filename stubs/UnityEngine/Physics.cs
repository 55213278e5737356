// Stand-in for Unity's physics (colliders, rigidbodies, raycasts, collisions): each fixed step, after FixedUpdate, gravity (where the
// body uses it) and drag change a body's velocity and the velocity moves it; there is no geometry, so casts hit nothing and no contact is raised.
// A test raises a contact itself, e.g. view.SendMessage("OnCollisionEnter2D", new Collision2D(otherCollider)).
using System.Linq;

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

    // Forces change the velocity as one physics step would (Force/Acceleration over Time.fixedDeltaTime); Physics.Simulate moves the body.
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1f, drag;
        public bool isKinematic, useGravity = true;
        Vector3 Change(Vector3 f, ForceMode m) => isKinematic ? Vector3.zero : m == ForceMode.Force ? f / mass * Time.fixedDeltaTime
            : m == ForceMode.Acceleration ? f * Time.fixedDeltaTime : m == ForceMode.Impulse ? f / mass : f;
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Change(force, mode);
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += Change(torque, mode);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, mass = 1f, drag, gravityScale = 1f;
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
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        // one physics step of the bodies in the open scenes: kinematic bodies are moved by their scripts only
        internal static void Simulate(float dt)
        {
            foreach (var body in Engine.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed).ToList())
                if (body is Rigidbody r && !r.isKinematic)
                {
                    r.velocity = (r.velocity + (r.useGravity ? gravity * dt : Vector3.zero)) / (1f + r.drag * dt);
                    r.transform.position += r.velocity * dt;
                }
                else if (body is Rigidbody2D r2 && !r2.isKinematic)
                {
                    r2.velocity = (r2.velocity + Physics2D.gravity * r2.gravityScale * dt) / (1f + r2.drag * dt);
                    r2.transform.position += (Vector3)(r2.velocity * dt);
                }
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = -1) { hit = default; return false; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public class Collision2D
    {
        public Collision2D(Collider2D collider) { this.collider = collider; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
    }
}
