// Stand-in for Unity's Physics2D (UnityEngine.Physics2DModule): the overlap queries, gravity, the
// layer collision matrix, and the physics world that each fixed step (Engine.FixedStep, after the
// FixedUpdate calls) moves the rigidbodies and sends OnTriggerEnter2D / OnTriggerStay2D /
// OnTriggerExit2D from exact shape overlaps.
// Trigger rule: a pair of active, enabled colliders whose layers collide, at least one a trigger,
// at least one with a non-static Rigidbody2D on its object or a parent, not both on the same body.
// (Unity's Box2D also wants one of the bodies dynamic unless useFullKinematicContacts is set; here a
// kinematic body is enough.) Enter comes on the first step of overlap, Stay on each later step, Exit
// on the step after the overlap ends or a collider is disabled, deactivated or destroyed. Each
// message goes to every MonoBehaviour of the collider's object and, when the Rigidbody2D is on
// another object, of that object too, with the other collider as the argument; objects no longer
// active get none.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static Vector2 gravity
        {
            get => PhysicsWorld.gravity;
            set => PhysicsWorld.gravity = value;
        }

        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = DefaultRaycastLayers)
        {
            return PhysicsWorld.Query(layerMask, s => s.ContainsPoint(point)).ToArray();
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            return PhysicsWorld.Query(layerMask, Circle(point, radius).Overlaps).ToArray();
        }

        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers)
        {
            return PhysicsWorld.Query(layerMask, Box(point, size, angle).Overlaps).ToArray();
        }

        static Shape2D Circle(Vector2 center, float radius)
        {
            var s = new Shape2D();
            s.AddSegment(center, center, Mathf.Abs(radius));
            return s;
        }

        static Shape2D Box(Vector2 center, Vector2 size, float angle)
        {
            float a = angle * Mathf.Deg2Rad, cos = Mathf.Cos(a), sin = Mathf.Sin(a);
            float x = size.x * 0.5f, y = size.y * 0.5f;
            Vector2 P(float px, float py) => new Vector2(center.x + px * cos - py * sin, center.y + px * sin + py * cos);
            var s = new Shape2D();
            s.AddPolygon(new[] { P(-x, -y), P(x, -y), P(x, y), P(-x, y) });
            return s;
        }
    }

    /// <summary>The colliders and bodies in the world, the fixed-step motion and the trigger contacts.</summary>
    internal static class PhysicsWorld
    {
        static readonly Vector2 DefaultGravity = new Vector2(0, -9.81f);
        internal static Vector2 gravity = DefaultGravity;
        static readonly int[] collisionMasks = NewMasks();
        static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        static Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();
        static List<Contact> contactOrder = new List<Contact>();

        class Contact
        {
            public Collider2D a, b;
            public GameObject bodyA, bodyB;
            public int generationA, generationB;
        }

        class Entry
        {
            public Collider2D collider;
            public Shape2D shape;
            public Rigidbody2D body;
            public int index;
        }

        static PhysicsWorld()
        {
            Engine.FixedStep += Step;
            Engine.ResetDone += Reset;
        }

        static int[] NewMasks()
        {
            var masks = new int[32];
            for (int i = 0; i < 32; i++) masks[i] = -1;
            return masks;
        }

        static void Reset()
        {
            colliders.Clear();
            bodies.Clear();
            contacts = new Dictionary<long, Contact>();
            contactOrder = new List<Contact>();
            gravity = DefaultGravity;
            for (int i = 0; i < 32; i++) collisionMasks[i] = -1;
        }

        internal static bool Ignores(int a, int b)
        {
            if (a < 0 || a > 31 || b < 0 || b > 31) return false;
            return (collisionMasks[a] & (1 << b)) == 0;
        }

        internal static void SetRegistered(Collider2D c, bool on)
        {
            colliders.Remove(c);
            if (on) colliders.Add(c);
        }

        internal static void SetRegistered(Rigidbody2D rb, bool on)
        {
            bodies.Remove(rb);
            if (on) bodies.Add(rb);
        }

        /// <summary>The colliders that take part now: composite members are represented by their composite.</summary>
        static List<Entry> Participants(int layerMask)
        {
            var list = new List<Entry>();
            foreach (Collider2D c in colliders)
            {
                if (c.destroyed || !c.engineActive || c.gameObjectRef == null) continue;
                if ((layerMask & (1 << c.gameObjectRef.layer)) == 0) continue;
                if (c.Composite != null) continue;
                Shape2D shape = c.WorldShape();
                if (shape.IsEmpty) continue;
                list.Add(new Entry { collider = c, shape = shape, index = list.Count });
            }
            return list;
        }

        internal static List<Collider2D> Query(int layerMask, Func<Shape2D, bool> test)
        {
            var found = new List<Collider2D>();
            foreach (Entry e in Participants(layerMask))
                if (test(e.shape)) found.Add(e.collider);
            return found;
        }

        // The fixed step --------------------------------------------------------------------------

        static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody2D rb in bodies.ToArray())
                if (!rb.destroyed && rb.engineActive) rb.Step(dt);
            UpdateTriggers();
        }

        static long Key(Collider2D a, Collider2D b) => ((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID();

        static void UpdateTriggers()
        {
            List<Entry> entries = Participants(-1);
            foreach (Entry e in entries)
            {
                Rigidbody2D rb = e.collider.AttachedBody;
                e.body = rb != null && rb.bodyType != RigidbodyType2D.Static ? rb : null;
            }
            entries.Sort((x, y) => x.shape.min.x != y.shape.min.x ? x.shape.min.x.CompareTo(y.shape.min.x) : x.index.CompareTo(y.index));

            var current = new Dictionary<long, Contact>();
            var order = new List<Contact>();
            var exits = new List<Contact>();
            var enters = new List<Contact>();
            var stays = new List<Contact>();
            for (int i = 0; i < entries.Count; i++)
            {
                Entry x = entries[i];
                for (int j = i + 1; j < entries.Count && entries[j].shape.min.x <= x.shape.max.x; j++)
                {
                    Entry y = entries[j];
                    if (!x.collider.isTrigger && !y.collider.isTrigger) continue;
                    if (x.body == null && y.body == null) continue;
                    if (x.body != null && ReferenceEquals(x.body, y.body)) continue;
                    if (Ignores(x.collider.gameObjectRef.layer, y.collider.gameObjectRef.layer)) continue;
                    if (!x.shape.Overlaps(y.shape)) continue;
                    Entry first = x.collider.GetInstanceID() < y.collider.GetInstanceID() ? x : y;
                    Entry second = first == x ? y : x;
                    long key = Key(first.collider, second.collider);
                    if (contacts.TryGetValue(key, out Contact old) && old.generationA == first.collider.activeGeneration
                        && old.generationB == second.collider.activeGeneration)
                    {
                        current[key] = old;
                        order.Add(old);
                        stays.Add(old);
                        continue;
                    }
                    var contact = new Contact
                    {
                        a = first.collider,
                        b = second.collider,
                        bodyA = first.body?.gameObjectRef,
                        bodyB = second.body?.gameObjectRef,
                        generationA = first.collider.activeGeneration,
                        generationB = second.collider.activeGeneration
                    };
                    current[key] = contact;
                    order.Add(contact);
                    enters.Add(contact);
                }
            }
            foreach (Contact old in contactOrder)
            {
                current.TryGetValue(Key(old.a, old.b), out Contact now);
                if (now != old) exits.Add(old);
            }
            contacts = current;
            contactOrder = order;

            foreach (Contact c in exits) Deliver("OnTriggerExit2D", c);
            foreach (Contact c in enters) Deliver("OnTriggerEnter2D", c);
            foreach (Contact c in stays) Deliver("OnTriggerStay2D", c);
        }

        static void Deliver(string message, Contact c)
        {
            SendTo(c.a.gameObjectRef, message, c.b);
            if (c.bodyA != null && c.bodyA != c.a.gameObjectRef) SendTo(c.bodyA, message, c.b);
            SendTo(c.b.gameObjectRef, message, c.a);
            if (c.bodyB != null && c.bodyB != c.b.gameObjectRef) SendTo(c.bodyB, message, c.a);
        }

        /// <summary>Disabled behaviours get it too, as in Unity; inactive or destroyed objects do not.</summary>
        static void SendTo(GameObject go, string message, Collider2D other)
        {
            if (go == null || go.destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Engine.CallMessage(mb, message, other);
        }
    }
}
