/*
 * Walks a civilian NavMeshAgent around the vari waypoints in a loop, the same way as the car
 * script: a coroutine checks every second for arrival within 1 unit and then targets the next
 * point.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class navscript : MonoBehaviour {
    public GameObject[] vari;
    float distance;
    NavMeshAgent nav;
    Animator anim;
    int index;
	// Use this for initialization
	void Start () {
        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        StartCoroutine(ChkCivilDistance());
        // vari must not be empty, and the first goal is vari[0] because index starts at zero.
        nav.SetDestination(vari[index].transform.position);

    }
	
    void Update1()
    {
        if (index > vari.Length)
        {
            index = 0;
        }
        distance = Vector3.Distance(gameObject.transform.position, vari[index].transform.position);
        Debug.Log(""+distance);
        print(vari[index].name);
        if (distance<2)
        {
            nav.SetDestination(vari[index+1].transform.position);
        }
        else
        {
            nav.SetDestination(vari[index].transform.position);
        }
    }

    IEnumerator ChkCivilDistance()
    {
        yield return new WaitForSeconds(1);
        // Arrival is measured from this object's pivot to the waypoint's pivot, in world units.
        if (Vector3.Distance(gameObject.transform.position, vari[index].transform.position)<1)
        {
            index++;
            if (index >=vari.Length)
            {
                index = 0;
            }
            nav.SetDestination(vari[index].transform.position);
            // Facing the new waypoint at once turns the character before the agent starts steering
            // toward it.
            gameObject.transform.LookAt(vari[index].transform);
        }
        // Each pass starts a new copy of itself, so the check keeps running once a second.
        StartCoroutine(ChkCivilDistance());
    }
}
