/*
 * Runs a bomb pickup when a collider tagged talk enters this trigger. The player turns to face
 * this object and plays a searching animation with the HUD hidden. After 3.5 s the bomb appears in
 * hand, the HUD returns and finalpoint is activated. reached starts true and is false only during
 * the search, which is the only time Update turns the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bombopening : MonoBehaviour {
    public GameObject Mainplayer;
    public GameObject Healthbar;
    public GameObject JumpB;
    public GameObject CrouchB;
    public GameObject SprintB;
    public GameObject punchB;
    public GameObject power;
    public GameObject pause;
    public GameObject specialmoveB,bombinhand,finalpoint;
    public bool reached = true;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(!reached)
        Mainplayer.transform.LookAt(new Vector3(gameObject.transform.position.x, Mainplayer.transform.position.y, gameObject.transform.position.z));
    }

    public IEnumerator bombdiffuse()
    {
        Mainplayer.GetComponent<Animator>().SetBool("searching", true);
        Healthbar.SetActive(false);
        JumpB.SetActive(false);
        CrouchB.SetActive(false);
        SprintB.SetActive(false);
        punchB.SetActive(false);
        power.SetActive(false);
        pause.SetActive(false);
        specialmoveB.SetActive(false);
        yield return new WaitForSeconds(3.5f);
        Mainplayer.GetComponent<Animator>().SetBool("searching", false);
        // Deactivating this object stops Update and any further resumption, but the lines below
        // still run because nothing yields after it.
        this.gameObject.SetActive(false);
        bombinhand.SetActive(true);
        reached = true;
        Healthbar.SetActive(true);
        JumpB.SetActive(true);
        CrouchB.SetActive(true);
        SprintB.SetActive(true);
        punchB.SetActive(true);
        power.SetActive(true);
        pause.SetActive(true);
        specialmoveB.SetActive(true);
        finalpoint.SetActive(true);
    }
    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "talk")
        {
            reached = false;
            // The collider is disabled so the pickup starts only once.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            StartCoroutine("bombdiffuse");
        }
    }
} 
