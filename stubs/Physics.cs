// Stand-in for Unity's physics (Physics.Raycast, colliders, Rigidbody, Collision): a plain
// replacement, since no registry serves the Unity engine. Rays meet SphereColliders only; the
// host delivers trigger and collision events with SendMessage.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled SphereCollider of an active object on a layer in the mask.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Cast(origin, direction, out hitInfo, maxDistance, s => (layerMask & (1 << s.gameObject.layer)) != 0);

        internal static bool Cast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, Func<SphereCollider, bool> counts)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            float best = float.MaxValue;
            foreach (SphereCollider s in Engine.Live<SphereCollider>().Where(s => s.enabled && counts(s)))
            {
                Vector3 toCentre = s.transform.position - origin;
                // The radius is used as set, unlike Unity, which scales a SphereCollider's radius
                // by its transform's scale and offsets it by center.
                float along = Vector3.Dot(toCentre, dir), c = Vector3.Dot(toCentre, toCentre) - s.radius * s.radius;
                float disc = along * along - c;
                if (c <= 0 || along < 0 || disc < 0) continue;
                float t = along - (float)Math.Sqrt(disc);
                if (t <= maxDistance && t < best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = s };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            // Passes through other colliders, unlike Unity's Move, which stops at them and returns
            // CollisionFlags.
            if (enabled) transform.position = transform.position + motion;
        }
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            // Mass is ignored here; Unity divides Force and Impulse by mass.
            velocity = velocity + (mode == ForceMode.Impulse ? force : force * Time.fixedDeltaTime);
        }

        public void MovePosition(Vector3 position) => transform.position = position;

        internal void Step(float dt)
        {
            if (isKinematic) return;
            if (useGravity) velocity = velocity + new Vector3(0, -9.81f, 0) * dt;
            transform.position = transform.position + velocity * dt;
        }
    }

    /// <summary>Made by the host and handed to OnCollisionEnter with SendMessage.</summary>
    public class Collision
    {
        public Vector3 relativeVelocity;
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }
}
