// Stand-in for the Simple Waypoint System plug-in's splineMove, not its code: moves its object
// along its waypoints at its speed from StartMove until Stop or the last waypoint.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed = 5;
        internal int next = -1;

        public void StartMove()
        {
            next = 0;
        }

        public void Stop()
        {
            next = -1;
        }

        void Update()
        {
            if (next < 0 || next >= waypoints.Length)
                return;
            transform.position = Vector3.MoveTowards(transform.position, waypoints[next].position, speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, waypoints[next].position) == 0)
                next++;
        }
    }
}
