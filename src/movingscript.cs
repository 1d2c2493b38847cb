/*
 * Drives a NavMeshAgent toward the destcube object, re-pathing every Update so that a moving
 * target is tracked, and records the current distance to it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class movingscript : MonoBehaviour {
    // Use this for initialization
    NavMeshAgent nav;
    float distance;
    public GameObject destcube;
	void Start () {
        nav = GetComponent<NavMeshAgent>();
      
    }
    void Update() {
        nav.SetDestination(destcube.transform.position);
        // This is the straight-line distance between pivots, not the length of the path.
        distance = Vector3.Distance(gameObject.transform.position, destcube.transform.position);
    }
    IEnumerator CarMoving() {
        if (distance == nav.stoppingDistance)
        {
            yield return new WaitForSeconds(7);
        }
    }
}
