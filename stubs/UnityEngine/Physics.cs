// Stand-in for the engine's physics, plain: colliders are boxes in world space (BoxCollider by its
// center and size, CharacterController by its center, radius and height, MeshCollider a unit box),
// rays and spheres are tested against them. No simulation: trigger and collision messages are sent
// by the host (SendMessage).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_Direction;
        public Vector3 origin;
        public Vector3 direction { get { return m_Direction; } }
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; m_Direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + m_Direction * distance; }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public void Encapsulate(Vector3 p)
        {
            Vector3 lo = Vector3.Min(min, p), hi = Vector3.Max(max, p);
            center = (lo + hi) * 0.5f; extents = (hi - lo) * 0.5f;
        }
        public bool Contains(Vector3 p)
        {
            Vector3 lo = min, hi = max;
            return p.x >= lo.x && p.x <= hi.x && p.y >= lo.y && p.y <= hi.y && p.z >= lo.z && p.z <= hi.z;
        }
        public Vector3 ClosestPoint(Vector3 p) { return Vector3.Max(min, Vector3.Min(max, p)); }
        public float SqrDistance(Vector3 p) { return (ClosestPoint(p) - p).sqrMagnitude; }
        /// <summary>Slab test; the distance is 0 when the ray starts inside.</summary>
        public bool IntersectRay(Ray ray, out float distance)
        {
            float tMin = 0f, tMax = float.MaxValue;
            Vector3 lo = min, hi = max;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (Mathf.Abs(d) < 1E-9f)
                {
                    if (o < lo[i] || o > hi[i]) { distance = 0f; return false; }
                    continue;
                }
                float t1 = (lo[i] - o) / d, t2 = (hi[i] - o) / d;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                tMin = Mathf.Max(tMin, t1); tMax = Mathf.Min(tMax, t2);
                if (tMin > tMax) { distance = 0f; return false; }
            }
            distance = tMin;
            return true;
        }
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public partial class Collider : Component
    {
        public bool enabled = true;

        /// <summary>The box in the collider's local space.</summary>
        internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }

        /// <summary>World-space box around the local box's eight corners.</summary>
        public Bounds bounds
        {
            get
            {
                Bounds local = LocalBox;
                Vector3 lo = local.min, hi = local.max;
                Bounds b = new Bounds(transform.TransformPoint(lo), Vector3.zero);
                for (int i = 1; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(new Vector3((i & 1) != 0 ? hi.x : lo.x, (i & 2) != 0 ? hi.y : lo.y, (i & 4) != 0 ? hi.z : lo.z)));
                return b;
            }
        }

        public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            // The test is against the world-space axis-aligned box from bounds, so a rotated
            // collider is hit wherever that enclosing box is, unlike Unity, which tests the
            // collider's own shape.
            if (bounds.Contains(ray.origin) || !bounds.IntersectRay(ray, out float d) || d > maxDistance) return false;
            hit.distance = d;
            hit.collider = this;
            return true;
        }
        internal bool Live { get { return enabled && !m_Destroyed && gameObject.activeInHierarchy; } }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Bounds LocalBox { get { return new Bounds(center, size); } }
    }

    public partial class MeshCollider : Collider
    {
    }

    public partial class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        internal override Bounds LocalBox { get { return new Bounds(center, new Vector3(radius * 2f, height, radius * 2f)); } }

        /// <summary>Moves by the vector (no collision response).</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            // Always returns None and moves straight through other colliders, unlike Unity, whose
            // Move stops at colliders and sets Sides, Above or Below for the contacts it made.
            return CollisionFlags.None;
        }
        /// <summary>Moves by the velocity times deltaTime.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            // Adds the full velocity, y included, with no gravity, and always returns true, unlike
            // Unity, whose SimpleMove ignores the y velocity, applies gravity and returns whether
            // the controller is grounded.
            transform.position += speed * Time.deltaTime;
            return true;
        }
    }

    public partial class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public partial class Collision
    {
    }

    public struct LayerMask
    {
        /// <summary>Unity's built-in layers and the project's layers from 8 on.</summary>
        static readonly string[] s_Names =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Player", "Monster", "Solider", "Wall", "MoveWall", "Shield", "Fly", "Partition",
            "RegionBox", "DragBall", "WeaponEffect",
        };
        public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(s_Names, layerName); }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;

        static IEnumerable<Collider> Colliders(int layerMask)
        {
            foreach (GameObject go in Host.s_GameObjects.ToArray())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.m_Components)
                    if (c is Collider col && col.Live) yield return col;
            }
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Colliders(layerMask))
                if (c.Raycast(ray, out RaycastHit hit, maxDistance)) hits.Add(hit);
            // Hits come sorted nearest first, unlike Unity, whose RaycastAll gives its hits in no
            // defined order.
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return RaycastAll(new Ray(origin, direction), maxDistance, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        }

        /// <summary>The colliders whose box comes within radius of the position.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            // As in Raycast, this measures against the axis-aligned world box, not the collider's
            // own shape as Unity does, so rotated colliders are found from further away.
            return Colliders(layerMask).Where(c => c.bounds.SqrDistance(position) <= radius * radius).ToArray();
        }
    }
}
