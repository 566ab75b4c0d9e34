// Stands in for Unity's 2D physics: box colliders centred on their objects, point queries, and
// OnTriggerEnter2D when two colliders, one a trigger, begin to overlap. No bodies, no forces.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        internal virtual bool Contains(Vector2 p) { return false; }
        internal virtual Rect Box { get { return new Rect(); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        internal override void OnAdded()
        {
            SpriteRenderer r = GetComponent<SpriteRenderer>();
            if (r != null && r.sprite) size = new Vector2(r.sprite.rect.width / r.sprite.pixelsPerUnit, r.sprite.rect.height / r.sprite.pixelsPerUnit);
        }

        internal override Rect Box
        {
            get
            {
                // The box ignores the transform's angle, unlike Unity, which rotates the collider
                // with its object.
                Vector3 c = transform.position, s = transform.lossyScale;
                float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
                return new Rect(c.x - w / 2, c.y - h / 2, w, h);
            }
        }

        internal override bool Contains(Vector2 p)
        {
            Rect b = Box;
            return p.x >= b.x && p.x <= b.x + b.width && p.y >= b.y && p.y <= b.y + b.height;
        }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Active()
        {
            List<Collider2D> all = new List<Collider2D>();
            foreach (GameObject o in Host.objects)
                if (o.activeInHierarchy)
                    foreach (Component c in o.components)
                        if (c is Collider2D col && !col.destroyed && col.enabled) all.Add(col);
            return all;
        }

        public static Collider2D[] OverlapPointAll(Vector2 point) { return Active().FindAll(c => c.Contains(point)).ToArray(); }

        public static Collider2D OverlapPoint(Vector2 point)
        {
            Collider2D[] all = OverlapPointAll(point);
            return all.Length > 0 ? all[0] : null;
        }

        internal static void Step()
        {
            List<Collider2D> all = Active();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    Rect p = a.Box, q = b.Box;
                    // Trigger contacts need no Rigidbody2D here, unlike Unity, and only
                    // OnTriggerEnter2D is sent, never OnTriggerStay2D or OnTriggerExit2D.
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
                    if (p.x > q.x + q.width || q.x > p.x + p.width || p.y > q.y + q.height || q.y > p.y + p.height) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    a.gameObject.SendMessage("OnTriggerEnter2D", b);
                    b.gameObject.SendMessage("OnTriggerEnter2D", a);
                }
            touching.Clear();
            touching.UnionWith(now);
        }
    }
}
