/*
 * Loops a NavMeshAgent car through the vari waypoints in order, using a coroutine that restarts
 * itself and checks once per second whether the current waypoint has been reached.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class navcarscript : MonoBehaviour {
    public GameObject[] vari;
    float distance;
    NavMeshAgent nav;
    Animator anim;
    int index;
	// Use this for initialization
	void Start () {
        nav = GetComponent<NavMeshAgent>();
        StartCoroutine(ChkCarDistance());
        // vari must hold at least one waypoint, and because index starts at 0 the car heads for
        // the first one.
        nav.SetDestination(vari[index].transform.position);

    }
	
	// Update is called once per frame
    void Update()
    {
    }

    IEnumerator ChkCarDistance()
    {
        yield return new WaitForSeconds(1);
        if (Vector3.Distance(gameObject.transform.position, vari[index].transform.position)< 1)
        {
            index++;
            // Wraps back to the start: with three waypoints, arriving at index 2 makes index 3,
            // which resets to 0.
            if (index >= vari.Length)
            {
                index = 0;
            }
            nav.SetDestination(vari[index].transform.position);
            gameObject.transform.LookAt(vari[index].transform);
        }
        // Starting a fresh copy re-arms the check, so it repeats every second for as long as the
        // object is active.
        StartCoroutine(ChkCarDistance());
    }
}
