// Stand-in for Unity's physics, plain: a non-kinematic Rigidbody moves by its velocity, forces and gravity at each
// fixed step; colliders are boxes (axis-aligned bounds); when two bounds meet, OnCollisionEnter reaches both sides.
// The only response: a moving body hands its speed to a free body it meets; the game's handlers set the rest.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse = 1, VelocityChange = 2 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
        // The world-space half size of the shape before the object's scale.
        internal virtual Vector3 LocalHalfSize { get { return Vector3.one * 0.5f; } }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 h = LocalHalfSize;
                return new Bounds(transform.TransformPoint(LocalCenter), 2 * new Vector3(Math.Abs(h.x * s.x), Math.Abs(h.y * s.y), Math.Abs(h.z * s.z)));
            }
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero, size = Vector3.one;
        internal override Vector3 LocalHalfSize { get { return size * 0.5f; } }
        internal override Vector3 LocalCenter { get { return center; } }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        internal override Vector3 LocalHalfSize { get { return Vector3.one * radius; } }
        internal override Vector3 LocalCenter { get { return center; } }
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f, height = 2f;
        internal override Vector3 LocalHalfSize { get { return new Vector3(radius, Math.Max(height * 0.5f, radius), radius); } }
        internal override Vector3 LocalCenter { get { return center; } }
    }
    public class MeshCollider : Collider
    {
        public bool convex;
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Intersects(Bounds b)
        {
            return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        }
        public bool Contains(Vector3 p) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z; }
        public Vector3 ClosestPoint(Vector3 p)
        {
            return new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, useGravity = true, freezeRotation, detectCollisions = true;
        public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
        public RigidbodyConstraints constraints;
        Vector3 force, torque;

        public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddForce(Vector3 f, ForceMode mode)
        {
            if (mode == ForceMode.Force) force += f / mass;
            else if (mode == ForceMode.Acceleration) force += f;
            else if (mode == ForceMode.Impulse) velocity += f / mass;
            else velocity += f;
        }
        public void AddTorque(Vector3 t) { AddTorque(t, ForceMode.Force); }
        public void AddTorque(Vector3 t, ForceMode mode)
        {
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration) torque += t / (mode == ForceMode.Force ? mass : 1);
            else angularVelocity += t / (mode == ForceMode.Impulse ? mass : 1);
        }
        public bool IsSleeping() { return (!isKinematic && velocity.sqrMagnitude < 1e-4f && angularVelocity.sqrMagnitude < 1e-4f && force == Vector3.zero); }

        internal void Step(float dt)
        {
            if (isKinematic) { force = torque = Vector3.zero; return; }
            if (useGravity) velocity += Physics.gravity * dt;
            velocity += force * dt;
            angularVelocity += torque * dt;
            force = torque = Vector3.zero;
            velocity *= Mathf.Clamp01(1 - drag * dt);
            angularVelocity *= Mathf.Clamp01(1 - angularDrag * dt);
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            transform.position += velocity * dt;
            Vector3 w = angularVelocity;
            if (freezeRotation) w = Vector3.zero;
            if ((constraints & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0;
            if (w.sqrMagnitude > 0) transform.rotation = Quaternion.AngleAxis(w.magnitude * Mathf.Rad2Deg * dt, w) * transform.rotation;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
        public Collider thisCollider, otherCollider;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public ContactPoint[] contacts { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float d) { return origin + direction * d; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        // The project's own layers, by the names the game asks for.
        public static readonly Dictionary<string, int> Layers = new Dictionary<string, int> { { "AnimalDead", 13 }, { "EZGUI", 8 }, { "Gui", 9 } };
        public static int NameToLayer(string name)
        {
            int i = Array.IndexOf(names, name);
            return i >= 0 ? i : Layers.TryGetValue(name, out int l) ? l : -1;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Live()
        {
            return Engine.Objects.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<Collider>()).Where(c => c && c.enabled).ToArray();
        }

        internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); touching.Clear(); }

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody rb in Engine.Objects.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<Rigidbody>()).ToArray())
                if (rb) rb.Step(dt);
            Collider[] all = Live().Where(c => !c.isTrigger).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform)) continue;
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
                    Bounds ba = a.bounds, bb = b.bounds;
                    if (!ba.Intersects(bb)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Vector3 point = (ba.ClosestPoint(bb.center) + bb.ClosestPoint(ba.center)) * 0.5f;
                    Vector3 normal = (ba.center - bb.center).normalized;
                    Vector3 va = ra ? ra.velocity : Vector3.zero, vb = rb ? rb.velocity : Vector3.zero;
                    Send(a, b, point, normal, va - vb);
                    Send(b, a, point, -normal, vb - va);
                    Push(ra, rb, bb.center - ba.center);
                    Push(rb, ra, ba.center - bb.center);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        // The only response: a moving body hands its speed to a free body it meets, along the line between them.
        static void Push(Rigidbody mover, Rigidbody body, Vector3 direction)
        {
            if (!mover || !body || body.isKinematic || (body.constraints & RigidbodyConstraints.FreezePosition) != 0) return;
            if (mover.velocity.sqrMagnitude <= body.velocity.sqrMagnitude) return;
            body.velocity = direction.normalized * mover.velocity.magnitude;
        }

        static void Send(Collider self, Collider other, Vector3 point, Vector3 normal, Vector3 relative)
        {
            if (!self || !other) return;
            Collision c = new Collision
            {
                collider = other, rigidbody = other.attachedRigidbody, relativeVelocity = relative,
                contacts = new[] { new ContactPoint { point = point, normal = normal, thisCollider = self, otherCollider = other } }
            };
            self.gameObject.SendMessage("OnCollisionEnter", c, SendMessageOptions.DontRequireReceiver);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, -1); }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Live().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && (c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = -1)
        {
            hit = new RaycastHit();
            Ray ray = new Ray(origin, direction);
            bool found = false;
            foreach (Collider c in Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float d;
                if (Hit(ray, c.bounds, out d) && d <= distance && (!found || d < hit.distance))
                {
                    found = true;
                    hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction };
                }
            }
            return found;
        }
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = -1) { return Raycast(ray.origin, ray.direction, out hit, distance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = -1) { RaycastHit h; return Raycast(origin, direction, out h, distance, layerMask); }

        static bool Hit(Ray ray, Bounds b, out float distance)
        {
            float tmin = 0, tmax = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i], lo = b.min[i], hi = b.max[i];
                if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) { distance = 0; return false; } continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            distance = tmin;
            return tmin <= tmax;
        }
    }
}
