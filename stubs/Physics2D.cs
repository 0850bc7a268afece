// Stand-in for Unity's 2D physics. Colliders are axis-aligned boxes. A body moves by its velocity
// under gravity and drag and stops at the surface of solid colliders without a body; colliders that
// touch, one of them on a body, get the trigger or collision messages, unless their layers are set
// to ignore each other. A collider belongs to the body on its object or on a parent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1, drag;
        Vector2 force;
        Vector2? target;

        public Vector2 velocity { get; set; }

        public Vector2 position => transform.position;

        // Mass is 1.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse) velocity += force; else this.force += force;
        }

        public void MovePosition(Vector2 position) => target = position;

        internal void Step(float dt, List<Collider2D> colliders, List<Collider2D> solids)
        {
            if (target is Vector2 p) transform.position = new Vector3(p.x, p.y, transform.position.z);
            target = null;
            var v = (velocity + (Physics2D.gravity * gravityScale + force) * dt) * (1 / (1 + drag * dt));
            force = Vector2.zero;
            var own = colliders.Where(c => !c.isTrigger && c.attachedRigidbody == this).ToList();
            float dx = Sweep(own, solids, 0, v.x * dt);
            transform.position += new Vector3(dx, 0);
            float dy = Sweep(own, solids, 1, v.y * dt);
            transform.position += new Vector3(0, dy);
            if (Math.Abs(dx) < Math.Abs(v.x * dt)) v.x = 0;
            if (Math.Abs(dy) < Math.Abs(v.y * dt)) v.y = 0;
            velocity = v;
        }

        // How far the body may go along an axis (0 x, 1 y) before one of its colliders meets a solid.
        static float Sweep(List<Collider2D> own, List<Collider2D> solids, int axis, float d)
        {
            const float e = 1e-4f;
            int o = 1 - axis;
            foreach (var a in own)
                foreach (var s in solids.Where(s => !Physics2D.Ignored(a, s)))
                {
                    float[] A = a.Box(), S = s.Box();
                    if (A[o] >= S[o + 2] - e || A[o + 2] <= S[o] + e) continue;
                    if (d > 0 && A[axis + 2] <= S[axis] + e) d = Math.Min(d, S[axis] - A[axis + 2]);
                    if (d < 0 && A[axis] >= S[axis + 2] - e) d = Math.Max(d, S[axis + 2] - A[axis]);
                }
            return d;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body) return body;
                return null;
            }
        }

        // Resting on a collider counts as touching it.
        public bool IsTouchingLayers(int layerMask) =>
            Physics2D.Colliders().Any(c => (layerMask & 1 << c.gameObject.layer) != 0 && Physics2D.Touching(this, c));

        // The world box: min x, min y, max x, max y.
        internal abstract float[] Box();
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one, offset;

        internal override float[] Box()
        {
            Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(s, offset);
            float w = Math.Abs(size.x * s.x) / 2, h = Math.Abs(size.y * s.y) / 2;
            return new[] { c.x - w, c.y - h, c.x + w, c.y + h };
        }
    }

    public class Collision2D
    {
        readonly Collider2D collider;

        internal Collision2D(Collider2D collider) => this.collider = collider;

        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Fixed and internal here, whereas Unity's Physics2D.gravity is public and scripts can set
        /// it.
        /// </summary>
        internal static readonly Vector2 gravity = new Vector2(0, -9.81f);
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore) ignored.Add(pair); else ignored.Remove(pair);
        }

        internal static bool Ignored(Collider2D a, Collider2D b)
        {
            int x = a.gameObject.layer, y = b.gameObject.layer;
            return ignored.Contains((Math.Min(x, y), Math.Max(x, y)));
        }

        internal static List<Collider2D> Colliders() =>
            Engine.Objects.SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled).ToList();

        internal static bool Touching(Collider2D a, Collider2D b)
        {
            Rigidbody2D x = a.attachedRigidbody, y = b.attachedRigidbody;
            if (a == b || x == y || Ignored(a, b)) return false;
            float[] A = a.Box(), B = b.Box();
            const float e = 0.01f;
            return A[0] <= B[2] + e && B[0] <= A[2] + e && A[1] <= B[3] + e && B[1] <= A[3] + e;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && Near(c.Box(), point, radius)).ToArray();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            OverlapCircleAll(point, radius, layerMask).FirstOrDefault();

        static bool Near(float[] box, Vector2 p, float r)
        {
            float dx = Math.Max(0, Math.Max(box[0] - p.x, p.x - box[2])), dy = Math.Max(0, Math.Max(box[1] - p.y, p.y - box[3]));
            return dx * dx + dy * dy <= r * r;
        }

        internal static void Step(float dt)
        {
            var colliders = Colliders();
            var solids = colliders.Where(c => !c.isTrigger && c.attachedRigidbody == null).ToList();
            foreach (var body in Engine.Objects.SelectMany(g => g.components).OfType<Rigidbody2D>()) body.Step(dt, colliders, solids);
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Touching(colliders[i], colliders[j])) now.Add((colliders[i], colliders[j]));
            foreach (var pair in now)
            {
                bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
                // Collisions get only the enter message here, whereas Unity also sends
                // OnCollisionStay2D while they touch and OnCollisionExit2D when they part.
                if (!contacts.Contains(pair)) Tell(pair, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                else if (trigger) Tell(pair, "OnTriggerStay2D");
            }
            foreach (var pair in contacts.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
                Tell(pair, "OnTriggerExit2D");
            contacts = now;
        }

        static void Tell((Collider2D a, Collider2D b) pair, string message)
        {
            Tell(pair.a, pair.b, message);
            Tell(pair.b, pair.a, message);
        }

        // To the collider's object and to its body's object.
        static void Tell(Collider2D self, Collider2D other, string message)
        {
            object arg = message.StartsWith("OnCollision") ? new Collision2D(other) : other;
            Engine.Send(self.gameObject, message, arg);
            var body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) Engine.Send(body.gameObject, message, arg);
        }
    }
}
