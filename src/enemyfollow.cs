/*
 * Makes Gangster chase Target once a collider tagged "talk" enters this trigger. The trigger stops
 * Gangster's splineMove and sets caught, and from then on Update steers the NavMeshAgent toward
 * Target. Distance is measured from this component's object, not from Gangster.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;


public class enemyfollow : MonoBehaviour {


    public GameObject Gangster;
    NavMeshAgent nav;

    Animator anim;
    float distance;
    bool caught;
    public GameObject Target;
    
    void Start()
    {
        nav = Gangster.GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (caught)
        {
           
            distance = Vector3.Distance(transform.position, Target.transform.position);
            Gangster.transform.LookAt(Target.transform);

            if(distance <= nav.stoppingDistance)
            {
                Gangster.GetComponent<Animator>().SetBool("EnemyMove", false);
                // fail is set at the start of ending, so the one-second wait runs once and
                // LevelFail is called a single time, even though Update keeps reaching this
                // branch.
                if(!fail)
                {
                    StartCoroutine(ending());

                }
            }

            else
            {
                Gangster.GetComponent<Animator>().SetBool("EnemyMove", true);

                nav.SetDestination(Target.transform.position);
            }

        }

    }
    public GameObject UnSuccesfullImage;

    bool fail;
    bool canshow = true;

    IEnumerator ending()
    {
        fail = true;
        yield return new WaitForSeconds(1);
        UnSuccesfullImage.GetComponent<LUnsuccesfulScript>().LevelFail();

    }


    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "talk")
            {
			Gangster.GetComponent<SWS.splineMove>().Stop();

            caught = true;

        }

    }

}
