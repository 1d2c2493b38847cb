/*
 * Tracks a police enemy's health, shows it as a fill bar, and on death drives level progress
 * through a shared cutscenescript kill counter. PoliceDamage lowers hp and updates the bar. At
 * zero it disables the body collider, stops the agent, clears the Policescript caught flag and
 * counts the kill, then waits 4.5 seconds for the death animation. After the wait it hides the
 * enemy and compares the counter with the level's total to decide success, and with per-level
 * thresholds that switch on level objects or start the ammo car.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class policehealth : MonoBehaviour {

    public Image PoliceHealthIm;
    public bool isDead;
    private Animator anim;
    public GameObject SuccesfulImage;
    public int maxhp = 100;
    public int hp = 100;
    public bool shot = true;

	bool canshow = true;
    int level8count = 3;
    int lvl5count = 2;
    int Level2Dcount = 3;
    int level5tcount = 4;
    int level7count = 3;
    public int killcount;

    public GameObject CutsceneManager;
    public GameObject CaughtObject;

    public AudioClip hitsound;
    private AudioSource audiosource;

    int levelNo;
    public GameObject Ammocar;
    public GameObject Fakebox;
    public GameObject lvl5endpoint;
    public GameObject Bag;

    private int SFX;
    public GameObject level2talk;
    public GameObject level5things;
    public GameObject level7briefcase;

    // Use this for initialization
    void Start () {
        levelNo = PlayerPrefs.GetInt("levelNo", 1);
        anim = GetComponent<Animator>();
        // The fill is hp divided by maxhp as a float, so 80 out of 100 shows 0.8.
        PoliceHealthIm.GetComponent<Image>().fillAmount = (float)hp / maxhp;
        audiosource = GetComponent<AudioSource>();


        // Sound effects default to 1, which means off, when no setting has been stored.
        SFX = PlayerPrefs.GetInt("SFX", 1);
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

    public IEnumerator PoliceDamage(int hamount)
    {
        hp -= hamount;
        // Each 20-point punch removes 0.2 of the bar, so five punches kill from full health.
        PoliceHealthIm.GetComponent<Image>().fillAmount = (float)hp / maxhp;

        if (hp<=0)
        {
            isDead = true;
            GetComponent<CapsuleCollider>().enabled = false;
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().Stop();
            CaughtObject.GetComponent<Policescript>().caught = false;
            // The kill is counted at once, before the wait, so any enemies that die in the
            // meantime are already included when the checks below run.
            CutsceneManager.GetComponent<cutscenescript>().killCount++;
            anim.SetTrigger("Death1");
            yield return new WaitForSeconds(4.5f);
            gameObject.SetActive(false);
            gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);

            if (CutsceneManager.GetComponent<cutscenescript>().killCount == CutsceneManager.GetComponent<cutscenescript>().NoEnemies)
            {

                SuccesfulImage.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();

            }
            // Thresholds by level: 3 kills on level 2, 4 on level 5, 3 on level 7 and 3 on level
            // 8. Each check uses equality, so it fires only when the counter lands exactly on that
            // number.
            if (levelNo == 2 && CutsceneManager.GetComponent<cutscenescript>().killCount == Level2Dcount)
            {
                level2talk.SetActive(true);
            }
            

            if (levelNo == 5 && CutsceneManager.GetComponent<cutscenescript>().killCount == level5tcount )
            {
	                level5things.SetActive(true);
            }
            if (levelNo == 7 && CutsceneManager.GetComponent<cutscenescript>().killCount == level7count)
            {
             
                level7briefcase.SetActive(true);
            }
        
           if (levelNo == 8 && CutsceneManager.GetComponent<cutscenescript>().killCount == level8count)
            {
               print("h");
                Ammocar.GetComponent<SWS.splineMove>().StartMove();
                Ammocar.GetComponent<AudioSource>().enabled = true;
            }

        }
        
    }
    IEnumerator waiting()
    {
        yield return new WaitForSeconds(2);
        

    }


}
