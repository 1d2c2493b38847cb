/*
 * Keeps the player's health on a slider and handles melee attacks. Damage and DamageP subtract
 * from the slider and flash the shared HUD damage image; once health reaches zero they play the
 * death animation, hide the player and report level failure, differing only in how long they wait
 * first. punching and HurricaneKick turn on hit colliders on the hands or leg and switch them off
 * again on a timer. A bullet hitting the player calls DamageP.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class playerhealth : MonoBehaviour {
    public Slider Health;
    public GameObject Unsuccessful;
    public float nextfire, fireRate = 0.25f;
    public GameObject bullet;
    private Rigidbody rb;
    private bool shot;
    public float speed;
    public GameObject BStartPoint;
    public GameObject Lvl4Enemy;
    private Animator anim;
	public GameObject Shootbutton;
	public GameObject Police;
	public bool sh;
    public GameObject Lvl6Enemy1;
    public GameObject Lvl6Enemy2;
    public GameObject GameManager;
    public Image LeftAnalog;
    public Image LeftAnalogBg;

    public GameObject[] PHands;
    public GameObject Pleg;

    public vHUDController hud;

    public AudioClip shootsound;
    private AudioSource audiosource;
    public AudioClip hitsound;
    public int SFX;

    public Button SpecialAButton;


	bool canshow = true;

    // Use this for initialization
    void Start () {
        // Health starts full at 100, and both damage methods count down from this value.
        Health.GetComponent<Slider>().value = 100;
        anim = gameObject.GetComponent<Animator>();

        //for hud
        hud = vHUDController.instance;

	}

    // Update is called once per frame
    void Update()
    {

    }

    public IEnumerator Damage(int amount)
    {
        Health.GetComponent<Slider>().value -= amount;

        if (hud != null)
        {
            hud.damageImage.enabled = true;
            hud.damaged = true;
        }

        // The death branch runs on any hit that leaves health at or below zero.
        if (Health.GetComponent<Slider>().value <= 0)
        {
            gameObject.GetComponent<Animator>().SetTrigger("DeathPl");
            yield return new WaitForSeconds(2);

            gameObject.SetActive(false);
            Unsuccessful.GetComponent<LUnsuccesfulScript>().LevelFail();
        }



    }

    public IEnumerator DamageP(int amount)
    {
        Health.GetComponent<Slider>().value -= amount;

        if (hud != null)
        {
            hud.damageImage.enabled = true;
            hud.damaged = true;
        }

        if (Health.GetComponent<Slider>().value <= 0)
        {
            gameObject.GetComponent<Animator>().SetTrigger("DeathPl");
           // The death animation plays for 3.5 seconds before the player is hidden and failure is
           // reported.
           yield return new WaitForSeconds(3.5f);
            gameObject.SetActive(false);
            Unsuccessful.GetComponent<LUnsuccesfulScript>().LevelFail();
        }
    }

    public IEnumerator waiting1()
    {
        yield return new WaitForSeconds(2);
        foreach(GameObject ph in PHands){

            // Switching the hand colliders off ends the punch's hit window two seconds after the
            // punch starts.
            ph.GetComponent<CapsuleCollider>().enabled = false;
        }
    }

    public void punching()
    {
        gameObject.GetComponent<Animator>().SetTrigger("KickT");
        foreach (GameObject ph in PHands)
        {
            print("do");
            ph.GetComponent<CapsuleCollider>().enabled = true;
        }
        StartCoroutine(waiting1());
    }

    public void HurricaneKick()
    {
        StartCoroutine("HKick");
    }

    public IEnumerator HKick()
    {
        // The special button stays locked for 4.5 seconds in total, while the leg can only hit
        // during the first 2.
        SpecialAButton.interactable = false;
        gameObject.GetComponent<Animator>().SetTrigger("hurricanekick");
        Pleg.GetComponent<CapsuleCollider>().enabled = true;
        yield return new WaitForSeconds(2);
        Pleg.GetComponent<CapsuleCollider>().enabled = false;
        yield return new WaitForSeconds(2.5f);
        SpecialAButton.interactable = true;
    }
    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "bullet")
        {
            gameObject.GetComponent<Animator>().SetTrigger("HitHead");
            // Example: from 100 health, each bullet costs 4, so 25 hits bring the player to 0 and
            // trigger failure.
            StartCoroutine(DamageP(4));
        }
    }

}
