// Stand-in for UnityEngine.AI: an agent stands on the navmesh, the top of the static ground (solid
// colliders without a Rigidbody) below it, and with a path moves in the x-z plane toward its destination
// at speed until just inside stoppingDistance. There is no baked navmesh: Raycast answers false.
namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
        public float distance;
        public bool hit;
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float acceleration = 8f;
        public float stoppingDistance;
        public bool isStopped;
        public bool hasPath;
        public Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }
        public void ResetPath() => hasPath = false;
        public bool Raycast(Vector3 targetPosition, out NavMeshHit hit)
        {
            hit = new NavMeshHit { position = targetPosition };
            return false;
        }

        static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0, v.z);

        internal void Move(float dt)
        {
            Vector3 p = transform.position;
            if (Physics.Raycast(new Ray(new Vector3(p.x, p.y + 100, p.z), new Vector3(0, -1, 0)), out RaycastHit ground,
                    c => !c.isTrigger && c.attachedRigidbody == null))
                transform.position = new Vector3(p.x, ground.point.y, p.z);
            if (!hasPath || isStopped) return;
            Vector3 d = Flat(destination - transform.position);
            float dist = d.magnitude;
            if (dist < stoppingDistance || dist < 1e-4f) return;
            // It comes to rest just inside the stopping distance, as a braking agent does.
            float step = System.Math.Min(speed * dt, dist - stoppingDistance + 0.01f);
            transform.position += d / dist * step;
        }
    }
}
