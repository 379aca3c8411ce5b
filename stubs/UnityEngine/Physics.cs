// Stand-in for the Unity engine, not the engine itself: a small 2D physics step with gravity,
// landing on solid boxes and trigger messages, and the bodies and colliders that the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // A force acting for one fixed step on a mass of 1.
        public void AddForce(Vector2 force)
        {
            velocity.x += force.x * Physics2D.step;
            velocity.y += force.y * Physics2D.step;
        }
    }

    // An axis-aligned box around its object's position, solid or a trigger.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal Rect box
        {
            get
            {
                var p = transform.position;
                return new Rect(p.x - size.x / 2, p.y - size.y / 2, size.x, size.y);
            }
        }
    }

    public static class Physics2D
    {
        internal const float step = 0.02f, gravity = 9.81f;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // The first collider on a layer of the mask whose box comes within the radius of the point.
        public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask) =>
            Engine.All<Collider2D>().FirstOrDefault(c => (layerMask.value & 1 << c.gameObject.layer) != 0 && Distance(c.box, point) <= radius);

        static float Distance(Rect box, Vector2 p)
        {
            float dx = Math.Max(Math.Max(box.x - p.x, p.x - box.xMax), 0);
            float dy = Math.Max(Math.Max(box.y - p.y, p.y - box.yMax), 0);
            return MathF.Sqrt(dx * dx + dy * dy);
        }

        // Bodies fall and move by their velocity, stopping on top of a solid box they come down onto;
        // then both sides of each trigger pair that begins to overlap get OnTriggerEnter2D.
        internal static void Step()
        {
            var colliders = Engine.All<Collider2D>();
            foreach (var body in Engine.All<Rigidbody2D>())
            {
                var v = body.velocity;
                v.y -= gravity * step;
                var own = body.GetComponent<Collider2D>();
                float bottom = own.box.y;
                body.transform.position += (Vector3)v * step;
                foreach (var solid in colliders)
                    if (!solid.isTrigger && solid != own && v.y <= 0 && bottom >= solid.box.yMax - 0.01f && own.box.Overlaps(solid.box))
                    {
                        body.transform.position += new Vector3(0, solid.box.yMax - own.box.y);
                        v.y = 0;
                    }
                body.velocity = v;
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    if ((a.isTrigger || b.isTrigger) && a.box.Overlaps(b.box) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        a.gameObject.Send("OnTriggerEnter2D", b);
                        b.gameObject.Send("OnTriggerEnter2D", a);
                    }
                }
            touching = now;
        }
    }
}
