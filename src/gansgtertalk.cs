/*
 * Starts a boss conversation when a collider tagged "talk" enters this trigger. It turns off its
 * own collider, mesh and Halo, hides the gameplay buttons, health bar, timer, analog stick and
 * minimap canvas, and shows the cutscene text and OK button. The conversation array and sceneNo
 * given to NextConvo depend on the levelNo that Update re-reads from PlayerPrefs every frame.
 * After the trigger, Reached keeps MainChar turned toward Boss.
 */
using UnityEngine;

public class gansgtertalk : MonoBehaviour {

public GameObject Boss;
public GameObject MainChar;

public string[] Conversation5;
public string[] Conversation6;
public string[] Conversation7;
public string[] Conversation8;
public string[] conversation9;
public GameObject CutSceneText;
public GameObject OkButton;

public GameObject touchpad;
bool Reached;
public GameObject CrouchB;
public GameObject SprintB;
public GameObject JumpB;
public GameObject Healthbar;
public GameObject pause;
public UnityEngine.UI.Image LeftAn;
public UnityEngine.UI.Image LeftAnBg;
public GameObject Mmap;

public GameObject PunchB;
public GameObject PowerB;
public GameObject SpecialAttackB;
public GameObject timer;


int levelNo;


	// Use this for initialization
	void Start () {

	}

	
	// Update is called once per frame
	void Update () {

	    if(Reached)
        {

            MainChar.transform.LookAt(Boss.transform);


        }


        // Re-read every frame so OnTriggerEnter sees the saved level; until the first Update runs,
        // levelNo is still 0 and no conversation branch matches.
        levelNo = PlayerPrefs.GetInt("levelNo", 1);
    }




    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "talk")
        {
            
            // Turning off the trigger collider keeps the conversation from starting twice.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            Reached = true;

            Boss.GetComponent<Animator>().SetBool("InfTalk", true);
            Boss.transform.LookAt(MainChar.transform);

            gameObject.GetComponent<MeshRenderer>().enabled = false;

            CrouchB.SetActive(false);
            JumpB.SetActive(false);
            Healthbar.SetActive(false);
            pause.SetActive(false);
            SprintB.SetActive(false);

            PunchB.SetActive(false);
            PowerB.SetActive(false);
            SpecialAttackB.SetActive(false);
            timer.SetActive(false);

            LeftAn.GetComponent<UnityEngine.UI.Image>().enabled = false;
            LeftAnBg.GetComponent<UnityEngine.UI.Image>().enabled = false;
            Mmap.GetComponent<Canvas>().enabled=false;
            // Halo has no public component type, so it is fetched by name and toggled through
            // Behaviour; this object needs a Halo component, or the next line throws.
            Behaviour HaloScript = (Behaviour)GetComponent("Halo");

            HaloScript.enabled = false;

            CutSceneText.SetActive(true);

            OkButton.GetComponent<UnityEngine.UI.Image>().enabled=true;
            OkButton.SetActive(true);
            // Level to conversation mapping: 5 uses Conversation5 with sceneNo 1, 2 uses
            // Conversation6 with 5, 9 uses Conversation7 with 6, 8 uses Conversation8 with 7, and
            // 7 uses conversation9 with 8. Any other level shows the text and button but starts no
            // conversation.
            if (levelNo == 5)
            {
                OkButton.GetComponent<NextConvo>().Convo = Conversation5;
                OkButton.GetComponent<NextConvo>().sceneNo = 1;
                OkButton.GetComponent<NextConvo>().StartCoroutine(OkButton.GetComponent<NextConvo>().OkPressed());
            }

            if (levelNo == 2)
            {
            OkButton.GetComponent<NextConvo>().Convo = Conversation6;
            OkButton.GetComponent<NextConvo>().sceneNo = 5;
            OkButton.GetComponent<NextConvo>().StartCoroutine(OkButton.GetComponent<NextConvo>().OkPressed());
            }
            if (levelNo == 9)
            {
            OkButton.GetComponent<NextConvo>().Convo = Conversation7;
            OkButton.GetComponent<NextConvo>().sceneNo = 6;
            OkButton.GetComponent<NextConvo>().StartCoroutine(OkButton.GetComponent<NextConvo>().OkPressed());
            }
            if (levelNo == 8)
            {
            OkButton.GetComponent<NextConvo>().Convo = Conversation8;
            OkButton.GetComponent<NextConvo>().sceneNo = 7;
            OkButton.GetComponent<NextConvo>().StartCoroutine(OkButton.GetComponent<NextConvo>().OkPressed());
            }
            if (levelNo == 7)
            {
            OkButton.GetComponent<NextConvo>().Convo = conversation9;
            OkButton.GetComponent<NextConvo>().sceneNo = 8;
            OkButton.GetComponent<NextConvo>().StartCoroutine(OkButton.GetComponent<NextConvo>().OkPressed());
            }

        }

    }

}
