/*
 * Sends this character walking to the car when the level starts: it turns to face the car, paths
 * to it, and freezes the car's Rigidbody.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class maincharscript : MonoBehaviour {

    public GameObject maincamera;
    public GameObject car;
    NavMeshAgent nav;
	// Use this for initialization
	void Start () {
        nav = GetComponent<NavMeshAgent>();
        StartCoroutine(levelstartfunc());
	}

    void Awake()
    {

	}
    void Update()
    {

	}
    IEnumerator levelstartfunc() {
        yield return new WaitForSeconds(0);
        gameObject.transform.LookAt(car.transform);
        // The goal is where the car is at this moment, and later car movement is not followed.
        nav.SetDestination(car.transform.position);
        car.GetComponent<Rigidbody>().isKinematic = true;
    }
}
