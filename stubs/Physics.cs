// Stand-in for the Unity engine's physics and camera: axis-aligned boxes and spheres, overlap messages, raycasts, projection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        /// <summary>
        /// Colliders here take the transform's position plus the center offset but ignore its
        /// rotation and scale, so boxes stay axis-aligned and sphere radii are unscaled, unlike
        /// Unity, where colliders follow the transform's rotation and scale.
        /// </summary>
        internal Vector3 Center => transform.position + center;
        internal virtual Vector3 ClosestPoint(Vector3 point) => point;
        internal virtual float? Hit(Ray ray) => null;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            var c = Center;
            return new Vector3(Math.Clamp(p.x, c.x - size.x / 2, c.x + size.x / 2),
                Math.Clamp(p.y, c.y - size.y / 2, c.y + size.y / 2), Math.Clamp(p.z, c.z - size.z / 2, c.z + size.z / 2));
        }

        internal override float? Hit(Ray ray)
        {
            float near = 0, far = float.MaxValue;
            for (var i = 0; i < 3; i++)
            {
                float low = Center[i] - size[i] / 2, high = Center[i] + size[i] / 2, o = ray.origin[i], d = ray.direction[i];
                if (Math.Abs(d) < 1e-6f)
                {
                    if (o < low || o > high)
                    {
                        return null;
                    }
                    continue;
                }
                near = Math.Max(near, Math.Min((low - o) / d, (high - o) / d));
                far = Math.Min(far, Math.Max((low - o) / d, (high - o) / d));
            }
            return near <= far ? near : null;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            var offset = p - Center;
            return Center + offset.normalized * Math.Min(radius, offset.magnitude);
        }

        internal override float? Hit(Ray ray)
        {
            var o = ray.origin - Center;
            var b = Vector3.Dot(o, ray.direction);
            var disc = b * b - Vector3.Dot(o, o) + radius * radius;
            var t = -b - (float)Math.Sqrt(Math.Max(disc, 0));
            return disc >= 0 && t >= 0 ? t : null;
        }
    }

    public struct ContactPoint
    {
        public Vector3 normal;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// Sends Enter, Stay and Exit to both objects of every overlapping pair of enabled colliders
        /// </summary>
        internal static void Simulate()
        {
            var colliders = Engine.Components<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (var i = 0; i < colliders.Count; i++)
            {
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].gameObject != colliders[j].gameObject && Overlap(colliders[i], colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach (var pair in now.Concat(touching.Except(now)).ToList())
            {
                var phase = !now.Contains(pair) ? "Exit" : touching.Contains(pair) ? "Stay" : "Enter";
                if (pair.Item1 && pair.Item2)
                {
                    Tell(pair.Item1, pair.Item2, phase);
                    Tell(pair.Item2, pair.Item1, phase);
                }
            }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sphere)
            {
                return Vector3.Distance(sphere.Center, b.ClosestPoint(sphere.Center)) < sphere.radius;
            }
            if (b is SphereCollider)
            {
                return Overlap(b, a);
            }
            var d = a.Center - b.Center;
            var reach = (((BoxCollider)a).size + ((BoxCollider)b).size) / 2;
            return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
        }

        static void Tell(Collider self, Collider other, string phase)
        {
            // Messages go to every overlapping pair whether or not either object has a Rigidbody,
            // unlike Unity, which sends collision and trigger messages only when at least one of
            // the two objects has a Rigidbody.
            var trigger = self.isTrigger || other.isTrigger;
            object argument = trigger ? other : new Collision { collider = other, contacts = new[] { new ContactPoint { normal = Normal(self, other) } } };
            foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Send(behaviour, (trigger ? "OnTrigger" : "OnCollision") + phase, argument);
            }
        }

        static Vector3 Normal(Collider self, Collider other)
        {
            var normal = (self.Center - other.ClosestPoint(self.Center)).normalized;
            return normal.magnitude == 0 ? (self.Center - other.Center).normalized : normal;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.MaxValue);

        /// <summary>
        /// The nearest non-trigger collider that the ray enters, passing over those that hold its origin
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            var ray = new Ray(origin, direction);
            hitInfo = default;
            foreach (var collider in Engine.Components<Collider>())
            {
                // Trigger colliders are always skipped here, unlike Unity, where Raycast reports
                // triggers by default unless queriesHitTriggers is turned off.
                if (collider.enabled && !collider.isTrigger && Vector3.Distance(collider.ClosestPoint(origin), origin) > 1e-4f
                    && collider.Hit(ray) is float t && t <= maxDistance && (hitInfo.collider == null || t < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = collider, point = ray.GetPoint(t), distance = t };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f, fieldOfView = 60f;

        public static Camera main => Engine.Active().Where(g => g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Ray ScreenPointToRay(Vector3 position)
        {
            var half = Screen.height / 2f;
            float x = (position.x - Screen.width / 2f) / half, y = (position.y - half) / half;
            var right = transform.rotation * Vector3.right;
            if (orthographic)
            {
                return new Ray(transform.position + (right * x + transform.up * y) * orthographicSize, transform.forward);
            }
            var slope = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Ray(transform.position, transform.forward + (right * x + transform.up * y) * slope);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) => ScreenPointToRay(position).GetPoint(position.z);
    }
}
