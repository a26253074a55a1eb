// Stand-in for the Unity engine's physics, plain: a rigidbody moves its object by its velocity each
// fixed step, raycasts test enabled colliders' boxes, and contacts happen when the host says two
// objects touch (Host.Touch).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = size * 0.5f;
        }

        public Vector3 size
        {
            get { return extents * 2f; }
        }

        public Vector3 min
        {
            get { return center - extents; }
        }

        public Vector3 max
        {
            get { return center + extents; }
        }
    }

    public class Rigidbody : Behaviour
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1f;
        public void AddForce(Vector3 force)
        {
            AddForce(force, ForceMode.Force);
        }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force:
                    velocity += force * Time.fixedDeltaTime / mass;
                    break;
                case ForceMode.Acceleration:
                    velocity += force * Time.fixedDeltaTime;
                    break;
                case ForceMode.Impulse:
                    velocity += force / mass;
                    break;
                default:
                    velocity += force;
                    break;
            }
        }

        /// <summary>
        /// Here only velocity moves the object: useGravity, angularVelocity and mass play no part
        /// in the step. Unity adds gravity when useGravity is set and also applies the angular
        /// velocity.
        /// </summary>
        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                transform.position += velocity * dt;
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>A box of the collider's size, scaled by its object and placed around it.</summary>
        public Bounds bounds
        {
            // This box ignores the object's rotation, and sphere and capsule colliders get their
            // box from size, not from radius or height. Unity's bounds enclose the rotated shape
            // as defined by each collider type.
            get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); }
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
    }

    public class Collision
    {
        public Collider collider;

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;

        public Transform transform
        {
            // Unity's RaycastHit.transform gives the hit rigidbody's transform when the collider
            // has one, but this stub always gives the collider's own transform.
            get { return collider != null ? collider.transform : null; }
        }
    }

    public static class Physics
    {
        internal static readonly HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();

        internal static void Contact(GameObject a, GameObject b)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            bool trigger = ca != null && ca.isTrigger || cb != null && cb.isTrigger;
            Deliver(a, b, cb, trigger);
            Deliver(b, a, ca, trigger);
        }

        private static void Deliver(GameObject receiver, GameObject other, Collider otherCollider, bool trigger)
        {
            if (receiver.destroyed || !receiver.activeInHierarchy)
            {
                return;
            }
            // If the other object has no collider, this stub adds a BoxCollider to it so the
            // message has a collider to pass. Unity never adds a component on contact.
            otherCollider = otherCollider ?? other.AddComponent<BoxCollider>();
            foreach (MonoBehaviour mb in receiver.components.OfType<MonoBehaviour>().ToList())
            {
                if (trigger)
                {
                    Engine.Call(mb, "OnTriggerEnter", otherCollider);
                }
                else
                {
                    Engine.Call(mb, "OnCollisionEnter", new Collision { collider = otherCollider });
                }
            }
        }

        public static bool Raycast(Vector3 origin, Vector3 direction)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, float.PositiveInfinity);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, maxDistance);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
        }

        /// <summary>
        /// The nearest enabled collider whose box the ray enters within maxDistance (slab test). As in
        /// Unity, a collider that the ray starts inside is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (Collider c in Engine.FindAll(typeof(Collider)).Cast<Collider>())
            {
                Bounds box = c.bounds;
                if (!c.enabled || Enumerable.Range(0, 3).All(axis => box.min[axis] < origin[axis] && origin[axis] < box.max[axis]))
                {
                    continue;
                }
                float near = 0f, far = maxDistance;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = origin[axis], dir = d[axis], lo = box.min[axis], hi = box.max[axis];
                    if (Math.Abs(dir) < 1e-8f)
                    {
                        miss = o < lo || o > hi;
                        continue;
                    }
                    float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (!miss && near < best)
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
                }
            }
            return best <= maxDistance;
        }
    }
}
