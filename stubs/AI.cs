// Stand-in for Unity's navigation (UnityEngine.AI): a plain replacement, since no registry serves
// the Unity engine. Agents stand until SetDestination, then walk straight there; non-trigger
// SphereColliders are the walls that NavMesh.Raycast meets.
namespace UnityEngine.AI
{
    public struct NavMeshHit { }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            hit = default;
            return Physics.Cast(sourcePosition, targetPosition - sourcePosition, out _,
                Vector3.Distance(sourcePosition, targetPosition), s => !s.isTrigger);
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public bool isStopped;
        public float speed = 3.5f;
        public float acceleration = 8;
        public Vector3 destination;
        bool hasPath;

        public bool SetDestination(Vector3 target) { destination = target; return hasPath = true; }

        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            destination = newPosition;
            hasPath = false;
            return true;
        }

        internal override void EngineUpdate()
        {
            if (!running || isStopped || !hasPath) return;
            Vector3 gap = destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = gap.magnitude <= step ? destination : transform.position + gap.normalized * step;
        }
    }
}
