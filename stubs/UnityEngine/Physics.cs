// Stand-in for Unity's physics (the engine isn't here): rigidbodies, box and circle colliders as upright shapes (position × scale,
// size or radius, a 3D box's centre; no rotation) and raycasts. Each fixed step, after FixedUpdate, gravity (where the body uses it)
// and, on a 2D body, drag change a dynamic body's velocity, which moves it; then two enabled colliders that touch, one of them on a
// body (the nearest Rigidbody/Rigidbody2D up its hierarchy), are a contact: OnTriggerEnter/Stay/Exit (2D ones: …2D) where one is a
// trigger, else OnCollisionEnter2D (2D, a dynamic body on one side), sent to each collider's object and its body's. A dynamic body in
// a static collider (no body) that isn't a trigger is pushed back out along x or y and stops on that axis: it rests on a floor.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force = 0 }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds => Physics.Box(transform, center, size);
    }

    // a 2D shape is its box (a circle's: its centre) grown by its radius
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal virtual Bounds box => Physics.Box(transform, Vector3.zero, Vector3.zero);
        internal virtual float grow => 0;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Bounds box => Physics.Box(transform, Vector3.zero, size);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float grow => radius * Mathf.Max(Mathf.Abs(transform.lossyScale.x), Mathf.Abs(transform.lossyScale.y));
    }

    // a force changes the velocity as over one physics step (mass 1)
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool useGravity = true;
        public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
        public void AddTorque(Vector3 torque) => angularVelocity += torque * Time.fixedDeltaTime;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public bool isKinematic;
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) { if (!isKinematic) velocity += force * Time.fixedDeltaTime; }
    }

    public class HingeJoint2D : Behaviour { }

    public struct RaycastHit { public Vector3 point; public Collider collider; }

    public class Collision2D
    {
        public Collision2D(Collider2D collider) { this.collider = collider; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics2D { public static Vector2 gravity = new Vector2(0, -9.81f); }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static Dictionary<(Component, Component), bool> contacts = new Dictionary<(Component, Component), bool>(); // pair → a trigger

        internal static Bounds Box(Transform t, Vector3 offset, Vector3 size)
        {
            Vector3 s = t.lossyScale;
            return new Bounds(t.position + Vector3.Scale(offset, s), Vector3.Scale(size, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z))));
        }

        static IEnumerable<Component> Live() => Engine.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed);
        static Component Body(Component c) => c is Collider ? c.GetComponentInParent<Rigidbody>() : (Component)c.GetComponentInParent<Rigidbody2D>();
        static bool Dynamic(Component body) => body is Rigidbody || body is Rigidbody2D r && !r.isKinematic;
        static bool Trigger(Component c) => c is Collider k ? k.isTrigger : ((Collider2D)c).isTrigger;
        static (Bounds box, float grow) Shape(Component c) => c is Collider k ? (k.bounds, 0f) : (((Collider2D)c).box, ((Collider2D)c).grow);

        // the gap between two shapes' boxes (2D ones: in x and y) is within their radii
        static bool Touch(Component a, Component b)
        {
            var (p, q) = (Shape(a), Shape(b));
            Vector3 d = p.box.center - q.box.center, e = p.box.extents + q.box.extents;
            var gap = new Vector3(Mathf.Max(0, Mathf.Abs(d.x) - e.x), Mathf.Max(0, Mathf.Abs(d.y) - e.y), a is Collider ? Mathf.Max(0, Mathf.Abs(d.z) - e.z) : 0);
            return gap.magnitude <= p.grow + q.grow;
        }

        // a dynamic body's collider in a static one: the body goes back out the shorter way, x or y, its velocity into it stopped
        static void PushOut(Component c, Component body, Component other)
        {
            var (p, q) = (Shape(c), Shape(other));
            Vector3 d = p.box.center - q.box.center, reach = p.box.extents + q.box.extents + Vector3.one * (p.grow + q.grow);
            float x = reach.x - Mathf.Abs(d.x), y = reach.y - Mathf.Abs(d.y);
            Vector3 v = body is Rigidbody r ? r.velocity : (Vector3)((Rigidbody2D)body).velocity;
            if (x < y) { body.transform.position += new Vector3(d.x < 0 ? -x : x, 0); if (v.x * d.x < 0) v.x = 0; }
            else { body.transform.position += new Vector3(0, d.y < 0 ? -y : y); if (v.y * d.y < 0) v.y = 0; }
            if (body is Rigidbody r3) r3.velocity = v; else ((Rigidbody2D)body).velocity = v;
        }

        // one physics step of the bodies and contacts in the open scenes: kinematic bodies are moved by their scripts only
        internal static void Simulate(float dt)
        {
            var all = Live().ToList();
            foreach (var c in all)
                if (c is Rigidbody r)
                    r.transform.position += (r.velocity += r.useGravity ? gravity * dt : Vector3.zero) * dt;
                else if (c is Rigidbody2D r2 && !r2.isKinematic)
                    r2.transform.position += (Vector3)((r2.velocity = (r2.velocity + Physics2D.gravity * dt) / (1f + r2.drag * dt)) * dt);
            var colliders = all.Where(c => c is Collider k && k.enabled || c is Collider2D k2 && k2.enabled).Select(c => (c, body: Body(c))).ToList();
            var now = new Dictionary<(Component, Component), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    if ((a.c is Collider) != (b.c is Collider) || a.body == b.body || !Touch(a.c, b.c)) continue;
                    bool trigger = Trigger(a.c) || Trigger(b.c);
                    if (!trigger && a.body == null && Dynamic(b.body)) PushOut(b.c, b.body, a.c);
                    if (!trigger && b.body == null && Dynamic(a.body)) PushOut(a.c, a.body, b.c);
                    if (trigger || a.c is Collider2D && (Dynamic(a.body) || Dynamic(b.body)))
                        now[(a.c, b.c)] = trigger;
                }
            foreach (var p in now)
                if (!contacts.ContainsKey(p.Key)) Tell(p.Key, p.Value ? "OnTriggerEnter" : "OnCollisionEnter");
                else if (p.Value) Tell(p.Key, "OnTriggerStay");
            foreach (var p in contacts)
                if (p.Value && !now.ContainsKey(p.Key) && p.Key.Item1 && p.Key.Item2) Tell(p.Key, "OnTriggerExit");
            contacts = now;
        }

        static void Tell((Component a, Component b) pair, string message)
        {
            if (pair.a is Collider2D) message += "2D";
            foreach (var (self, other) in new[] { pair, (pair.b, pair.a) })
                foreach (var go in new[] { self.gameObject, Body(self)?.gameObject }.Where(g => g != null).Distinct())
                    go.SendMessage(message, message == "OnCollisionEnter2D" ? new Collision2D((Collider2D)other) : (object)other, SendMessageOptions.DontRequireReceiver);
        }

        // the nearest enabled 3D collider whose box the ray enters within maxDistance (not one it starts in)
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
        {
            hit = default;
            Vector3 d = direction.normalized;
            foreach (var c in Live().OfType<Collider>().Where(c => c.enabled))
            {
                Vector3 lo = c.bounds.min - origin, hi = c.bounds.max - origin;
                float[] t1 = { lo.x / d.x, lo.y / d.y, lo.z / d.z }, t2 = { hi.x / d.x, hi.y / d.y, hi.z / d.z };
                float enter = Enumerable.Range(0, 3).Max(i => Mathf.Min(t1[i], t2[i])), exit = Enumerable.Range(0, 3).Min(i => Mathf.Max(t1[i], t2[i]));
                if (enter >= 0 && enter <= exit && enter <= maxDistance)
                    (maxDistance, hit) = (enter, new RaycastHit { point = origin + d * enter, collider = c });
            }
            return hit.collider != null;
        }
    }
}
