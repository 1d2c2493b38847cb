/*
 * Tracks a tank's health on a Slider and takes 15 damage per PowerB trigger. When health reaches
 * zero it plays the destruction, increments cutscenescript.killCount and reports level success
 * once that count equals NoEnemies.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using System.Collections;
public class Tank_Health : MonoBehaviour {

    public Slider TankHealthIm;
    public GameObject DestroyedEffect;
    public GameObject TankBrokenEffect;
    public GameObject CutsceneManager;
    public GameObject SuccesfulImage;
    public GameObject TankCaught;
    public bool isTankDead;
    public AudioClip explode;
    AudioSource audiosource;
    // Use this for initialization
    void Start () {
        audiosource = GetComponent<AudioSource>();
        TankHealthIm.GetComponent<Slider>().value = 100;
    }
	
	public IEnumerator TankDamage (int THamount)
    {
        TankHealthIm.GetComponent<Slider>().value -= THamount;
        // isTankDead makes the destruction run only once, even if more hits arrive. From a full
        // 100, six hits leave 10 and the seventh reaches 0 or below.
        if (TankHealthIm.GetComponent<Slider>().value <= 0f && !isTankDead)
        {
            isTankDead = true;

           

           
            gameObject.GetComponent<BoxCollider>().enabled = false;
        
        audiosource.PlayOneShot(explode, 0.7f);
            audiosource.Stop();
            // Clears Tank_Follow's flag, which stops its chase and firing.
            TankCaught.GetComponent<Tank_Follow>().TankCaught = false;
            TankBrokenEffect.SetActive(true);
            DestroyedEffect.SetActive(true);
            gameObject.GetComponent<NavMeshAgent>().Stop();
           
            CutsceneManager.GetComponent<cutscenescript>().killCount++;
            print("killcount" + CutsceneManager.GetComponent<cutscenescript>().killCount);
            yield return new  WaitForSeconds(2.5f);
            gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            // Destroy takes effect at the end of the frame, so the kill-count check below still
            // runs.
            Destroy(this.gameObject);
           
            
             // Only the kill that makes killCount equal NoEnemies reports success.
             if (CutsceneManager.GetComponent<cutscenescript>().killCount == CutsceneManager.GetComponent<cutscenescript>().NoEnemies)
            {
                 SuccesfulImage.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();
              
                

            }
        }
    }

    void OnTriggerEnter(Collider obj)
    {
        
        if(obj.tag=="PowerB")
        {
            StartCoroutine(TankDamage(15));
        }
    }
}
