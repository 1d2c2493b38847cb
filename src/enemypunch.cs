/*
 * When a collider tagged "MainChar" that has an Animator enters this trigger, fires HitHead,
 * starts playerhealth.Damage(6) and plays punchsound at volume 0.7.
 */
using UnityEngine;

public class enemypunch : MonoBehaviour {


    public GameObject MainChar;

    public AudioClip punchsound;
		AudioSource audiosource;
    int SFX;

    void Start () {

        audiosource = GetComponent<AudioSource>();
        SFX = PlayerPrefs.GetInt("SFX", 2);
        print(SFX);

        // SFX preference, default 2: 1 disables this AudioSource, 2 enables it, and other values
        // leave it unchanged.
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
	void Update () {
	
	}


    void OnTriggerEnter(Collider obj)
    {
       
        if (obj.tag == "MainChar")
        {
            if (obj.gameObject.GetComponent<Animator>())
            {
                obj.gameObject.GetComponent<Animator>().SetTrigger("HitHead");
                obj.gameObject.GetComponent<playerhealth>().StartCoroutine(obj.gameObject.GetComponent<playerhealth>().Damage(6));
								audiosource.PlayOneShot(punchsound, 0.7f);
            }
        }


    }
}
