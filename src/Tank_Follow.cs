/*
 * Makes a tank chase the player over the NavMesh after the player enters its trigger, and stop to
 * fire when within the agent's stopping distance.
 */
using UnityEngine;
using UnityEngine.AI;

public class Tank_Follow : MonoBehaviour {

	public GameObject Player;
    public GameObject Tank;
    UnityEngine.AI.NavMeshAgent nav;
    public bool TankCaught;
    float distance;
    public GameObject Startpoint;
	// Use this for initialization
	void Start () {

        nav = Tank.GetComponent<NavMeshAgent>();
    }
	
	// Update is called once per frame
	void Update () {
        if (TankCaught)
        {
            distance = Vector3.Distance(transform.position, Player.transform.position);
            Tank.transform.LookAt(Player.transform.position);
            // Fires only while Fire_Script.shot is false. TShoot is started by name on the
            // Fire_Script, so the coroutine runs on that component.
            if (distance <= nav.stoppingDistance)
            {
                if (!(Startpoint.GetComponent<Fire_Script>().shot))
                {
                    nav.Stop();
                    Startpoint.GetComponent<Fire_Script>().StartCoroutine("TShoot");
                }
            }
            else
            {
                // Beyond stopping distance, the agent resumes and heads for the player's current
                // position every frame.
                nav.Resume();
                // chase the player
                nav.SetDestination(Player.transform.position);
            }
        }
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "MainChar")
        {
            TankCaught = true;
        }
    }
}
