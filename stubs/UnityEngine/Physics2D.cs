// Stand-in for the Unity engine: 2D physics with boxes only (gravity, forces, push-out from solid colliders,
// enter messages once until the boxes part) and the circle cast the scripts ask for.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float mass = 1;
        public Vector2 position => transform.position;
        public void AddForce(Vector2 force) => velocity += force / mass * 0.02f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>();
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal Vector2 center => (Vector2)transform.position + offset;

        // Cuanto se meten las cajas en cada eje; negativo si estan separadas
        internal Vector2 Overlap(BoxCollider2D other)
        {
            var d = center - other.center;
            return new Vector2((size.x + other.size.x) / 2 - Math.Abs(d.x), (size.y + other.size.y) / 2 - Math.Abs(d.y));
        }

        internal bool Holds(Vector2 p) => Math.Abs(p.x - center.x) <= size.x / 2 && Math.Abs(p.y - center.y) <= size.y / 2;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Rigidbody2D rigidbody;
    }

    public struct LayerMask
    {
        int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        /// <summary>
        /// Only "Default" is known to this stub, giving bit 1, and any other name adds 0; Unity
        /// sets one bit for each named layer.
        /// </summary>
        public static int GetMask(params string[] layerNames) => Array.IndexOf(layerNames, "Default") >= 0 ? 1 : 0;
    }

    public static class Physics2D
    {
        static readonly Vector2 gravity = new Vector2(0, -9.81f);
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static BoxCollider2D[] Boxes() => Engine.Live().SelectMany(g => g.components).OfType<BoxCollider2D>().ToArray();

        internal static void Step()
        {
            float dt = Time.deltaTime;
            var boxes = Boxes();
            foreach (var body in Engine.Live().SelectMany(g => g.components).OfType<Rigidbody2D>().ToArray())
            {
                if (!body.isKinematic) body.velocity += gravity * dt;
                body.transform.position += (Vector3)(body.velocity * dt);
                var box = body.GetComponent<BoxCollider2D>();
                if (body.isKinematic || box == null || box.isTrigger) continue;
                // Un cuerpo dinamico sale de un collider solido sin Rigidbody2D por el eje menos hundido
                foreach (var solid in boxes.Where(s => !s.isTrigger && s.attachedRigidbody == null))
                {
                    var o = box.Overlap(solid);
                    if (o.x <= 0 || o.y <= 0) continue;
                    var d = box.center - solid.center;
                    if (o.x < o.y)
                    {
                        body.transform.position += new Vector3(Math.Sign(d.x) * o.x, 0, 0);
                        body.velocity.x = 0;
                    }
                    else
                    {
                        body.transform.position += new Vector3(0, Math.Sign(d.y) * o.y, 0);
                        body.velocity.y = 0;
                    }
                }
            }
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    var a = boxes[i];
                    var b = boxes[j];
                    var o = a.Overlap(b);
                    if (a.attachedRigidbody == null && b.attachedRigidbody == null || o.x < -0.001f || o.y < -0.001f) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    // Only enter messages are sent, once per pair until they part; Unity also
                    // sends Stay and Exit messages.
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                    else
                    {
                        a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b });
                        b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a });
                    }
                }
            contacts = now;
        }

        // El circulo mas cercano en su recorrido, contra colliders solidos de las capas de la mascara
        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (var box in Boxes())
            {
                // Triggers are always skipped and only boxes are tested, each grown by the radius
                // with square corners; the hit fills only collider and rigidbody, while Unity also
                // gives point, normal and distance.
                if (box.isTrigger || (layerMask & 1 << box.gameObject.layer) == 0) continue;
                float from = 0, to = distance;
                var c = box.center;
                if (!Slab(origin.x, direction.x, c.x - box.size.x / 2 - radius, c.x + box.size.x / 2 + radius, ref from, ref to)
                    || !Slab(origin.y, direction.y, c.y - box.size.y / 2 - radius, c.y + box.size.y / 2 + radius, ref from, ref to)
                    || from >= nearest) continue;
                nearest = from;
                hit = new RaycastHit2D { collider = box, rigidbody = box.attachedRigidbody };
            }
            return hit;
        }

        static bool Slab(float origin, float direction, float low, float high, ref float from, ref float to)
        {
            if (direction == 0) return origin >= low && origin <= high;
            float a = (low - origin) / direction, b = (high - origin) / direction;
            from = Math.Max(from, Math.Min(a, b));
            to = Math.Min(to, Math.Max(a, b));
            return from <= to;
        }
    }
}
