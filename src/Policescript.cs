/*
 * Drives a police character. It starts in a pose chosen by level, and once the player enters its
 * trigger it turns toward the player, chases over the NavMesh and fires bullets when within
 * stopping distance. OnTriggerEnter sets Target and caught. Update switches between chasing and
 * standing to shoot, and Shoot spawns and pushes a bullet while the shooting flag blocks
 * overlapping volleys. A separate enemymove flag moves the Police object straight at Target
 * without using the NavMesh.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;
using System.Collections;

public class Policescript : MonoBehaviour
{

    private NavMeshAgent nav;
    private Animator anim;
    public bool caught;
    public bool enemymove;
    public GameObject Target,bullet;
    public GameObject MainChar;
    private float distance;
    public Transform Lvl3MainChar;
    public GameObject Police;
    private Rigidbody rb;
    public GameObject PBStartPoint;
    public float speed1;
    bool shooting=false;
    AudioSource audiosource;
    public AudioClip shootsound;
    int levelNo,SFX;
    public float speed;
   
    GameObject bult;
    bool weaponcooled = true;
    void Start()
    { 
        shooting = false;
        nav = Police.GetComponent<NavMeshAgent>();
        audiosource = GetComponent<AudioSource>();
      
        // levelNo defaults to 1. Levels not listed below start no state here.
        levelNo = PlayerPrefs.GetInt("levelNo", 1);
        if (levelNo == 1)
        {
            Police.GetComponent<Animator>().Play("talk");
        }
        if (levelNo == 2)
        {
            Police.GetComponent<Animator>().Play("pistolidle");
        }
        if (levelNo == 3)
        {
            Police.GetComponent<Animator>().Play("shoot");
        }
        if (levelNo == 4)
        {
            Police.GetComponent<Animator>().Play("pistolidle");
        }
        if (levelNo == 7)
        {
            Police.GetComponent<Animator>().Play("talk");
        }
        if (levelNo == 8)
        {
            Police.GetComponent<Animator>().Play("pistolidle");
        }
        if (levelNo == 9)
        {
            Police.GetComponent<Animator>().Play("pistolidle");
        }

        // SFX defaults to 2. A value of 1 disables the AudioSource, 2 enables it, and any other
        // value leaves it unchanged.
        SFX = PlayerPrefs.GetInt("SFX", 2);
        print(SFX);
        if (SFX == 1)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
        }
        else if (SFX == 2)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (caught)
        {
            // Range is measured from this object to Target. Facing aims at Lvl3MainChar, with the
            // height taken from this object's y.
            distance = Vector3.Distance(transform.position, Target.transform.position);
            Police.transform.LookAt(new Vector3(Lvl3MainChar.transform.position.x, transform.position.y, Lvl3MainChar.transform.position.z));
            if (distance <= nav.stoppingDistance)
            {
              
                nav.Stop();
                Police.GetComponent<Animator>().SetBool("policemove", false);
                // Fires only when no shot cycle is running and the Police object's policehealth
                // reports shot.
                if(!shooting)
                {
                   
                    if (Police.GetComponent<policehealth>().shot)
                    {
                        print("I am here"); 
                        StartCoroutine(Shoot(2f));
                    }

                }
                // attack
            }
            else
            {
                // Out of range: the agent resumes, the walk flag is set, the shoot pose is
                // dropped, and the chase follows Target's current position every frame.
                nav.Resume();
                Police.GetComponent<Animator>().SetBool("policemove", true);
                
                 Police.GetComponent<Animator>().SetBool("shoot2", false);
                    // chase the player
                    nav.SetDestination(Target.transform.position);
                
           
            }
        }
        if (enemymove)
        {

            // speed is in units per second, and MoveTowards never passes the target; at speed 4
            // and 0.02 s per frame, the step is 0.08.
            float step = speed * Time.deltaTime;
            Police.transform.position = Vector3.MoveTowards(Police.transform.position, Target.transform.position, step);
        }
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "MainChar")
        {
            Target = obj.gameObject;
            // The player becomes Target even when movetowards is set, but caught is set only while
            // movetowards is false.
            if(!(Police.GetComponent<Animator>().GetBool("movetowards")))
            {
                caught = true;

            }
            
        }
        
    }
    IEnumerator Shoot(float cooldown)
    {
       
        // shooting stays true for the 0.5 s wind-up plus the cooldown, so with the 2 s cooldown
        // used by Update, shots are at least 2.5 s apart.
        shooting = true;
        Police.GetComponent<Animator>().SetBool("shoot2", true);

        yield return new WaitForSeconds(0.5f);
        bult = Instantiate(bullet, PBStartPoint.transform.position, Quaternion.identity);
        bult.SetActive(true);
        audiosource.PlayOneShot(shootsound, 0.7f);
        rb = bult.GetComponent<Rigidbody>();
        // The force follows this object's forward axis, is scaled by speed1, and is applied once
        // in the default force mode.
        rb.AddForce(transform.forward * speed1);
        yield return new WaitForSeconds(cooldown);
        shooting = false;
    }
}
