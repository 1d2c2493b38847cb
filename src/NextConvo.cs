/*
 * Steps a dialogue panel one line per press of its OK button and, when a scene's dialogue runs
 * out, closes the panel and either hands control back to gameplay or reports the level as won.
 * Okpressing starts OkPressed, which picks a branch by sceneNo. Each branch either types the next
 * Convo entry through WriteMyText.writetheText and advances its counter, or, once the counter
 * reaches that scene's line count, runs the scene's closing sequence. The button is made
 * non-interactable after each press, and writetheText sets its OkBtn interactable again after the
 * last character. Scenes 1 and 8 share one counter, and scenes 5 to 7 share another.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NextConvo : MonoBehaviour
{

    public GameObject textobj;
    public string[] Convo;
    /// <summary>
    /// Each counter holds the number of lines already shown, which is both the next Convo index and
    /// the end test. None is reset here, so after a scene ends any further press goes straight back
    /// to its closing branch.
    /// </summary>
    private int scene1and8Line = 0, scene2Line = 0, scene3Line = 0, scene4Line = 0, scene5to7Line = 0;
    public GameObject fadepain;
    public GameObject Brieftextbar;
    public GameObject BriefOkButton;
    public GameObject Levelsuccess;
    public GameObject scenetext;
    public GameObject CrouchB;
    public GameObject SprintB;
    public GameObject JumpB;
    public GameObject Healthbar;
    public GameObject MiniMap;
    public GameObject punchB;
    public GameObject pause;
    public GameObject power;
    public GameObject level1talkbox;
    public GameObject Level1talkingirl;
    public GameObject Level5object2;
    public GameObject lvl5Mayor;
    public string[] conversation1;
    public Image LeftAn;
    public Image LeftAnBg;
    public GameObject Level1Char;
    public GameObject Level1Car;
    public GameObject Mayor;
    public GameObject Lvl5box;
    public GameObject Guard1, Guard2;
    public GameObject MainChar;
    public GameObject MainCharcam;
    public GameObject Lvl6E1;
    public GameObject Lvl6E2;
    public GameObject Lvl6E3,lvl6T1,lvl6T2,lvl6cam;
    public GameObject sword;
    public GameObject MainChar1,Level1Enemy,Pickbutton;
    public GameObject specialattackB, timer;
    /// <summary>
    /// Selects the branch in OkPressed. Values 1 to 8 are handled; any other value only disables
    /// the button.
    /// </summary>
    public int sceneNo;
    // Use this for initialization
    void Start()
    {

    }
    
	// Update is called once per frame
	void Update ()
    {

    }
    /// <summary>
    /// Gives the button's click event a void method to call; the work itself is done by the
    /// OkPressed coroutine.
    /// </summary>
    public void Okpressing()
    {
        StartCoroutine(OkPressed());
    }
    public IEnumerator OkPressed()
    {
     switch(sceneNo)
        {
            case 1:
                // Scene 1 takes five presses: presses one to four show Convo[0] to Convo[3], and
                // the fifth, with the counter at 4, closes the scene. Convo needs at least four
                // entries, or the indexing throws.
                if (scene1and8Line == 4)
                {
                    yield return new WaitForSeconds(0f);
                    scenetext.SetActive(false);
                    // The Image is hidden while the panel closes and is enabled again after the
                    // panel is deactivated, so it shows if the panel is activated again.
                    GetComponent<Image>().enabled = false;
                    Levelsuccess.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();
                    // Deactivating the object stops its coroutines from being resumed, but no
                    // yield follows, so the remaining lines still run in this step.
                    gameObject.SetActive(false);
                    GetComponent<Image>().enabled = true;
                }
                else
                {
                     
                    // Starts typing the current line at 0.01 s per character. The call returns
                    // after the first character, so the counter advances while typing continues on
                    // later frames.
                    StartCoroutine(textobj.GetComponent<WriteMyText>().writetheText(textobj.GetComponent<Text>(), Convo[scene1and8Line],0.01f));
                    scene1and8Line = scene1and8Line + 1;
                }
                break;

            case 2:
                // Six lines (Convo[0] to Convo[5]) are shown, then the seventh press runs this
                // ending, which spends about seven seconds in waits.
                if (scene2Line == 6)
                {
                    yield return new WaitForSeconds(0f);
                    scenetext.SetActive(false);
                    GetComponent<Image>().enabled = false;
                    gameObject.transform.FindChild("Spinner").GetComponent<Image>().enabled= false;
                    gameObject.transform.FindChild("Spinner").gameObject.SetActive(false);
                    Mayor.SetActive(true);
                    Guard1.SetActive(true);
                    Guard2.SetActive(true);
                    Lvl5box.SetActive(true);
                    // Sets cutphone on the player's animator, then clears pickphone after 3.5 s.
                    // The fadepain object is then spawned, and another 3.5 s passes before the HUD
                    // comes back.
                    MainChar.GetComponent<Animator>().SetBool("cutphone",true);
                    yield return new  WaitForSeconds(3.5f);
                    MainChar.GetComponent<Animator>().SetBool("pickphone", false);
                    Instantiate(fadepain);
                    yield return new WaitForSeconds(3.5f);
                    MiniMap.GetComponent<Canvas>().enabled = true;
                    Healthbar.SetActive(true);
                    JumpB.SetActive(true);
                    CrouchB.SetActive(true);
                    SprintB.SetActive(true);
                    punchB.SetActive(true);
                    pause.SetActive(true);
                    LeftAn.GetComponent<Image>().enabled = true;
                    LeftAnBg.GetComponent<Image>().enabled = true;
                    Healthbar.SetActive(true);
                    sword.SetActive(true);
                    // The panel closes last here, after both waits, because deactivating it
                    // earlier would stop this coroutine before the HUD was restored.
                    gameObject.SetActive(false);
                    GetComponent<Image>().enabled = true;





                }
                else
                {

                    StartCoroutine(textobj.GetComponent<WriteMyText>().writetheText(textobj.GetComponent<Text>(), Convo[scene2Line], 0.01f));
                    scene2Line++;
                }
                break;

            case 3:
                // Three lines are shown, then the fourth press ends scene 3 with no waits at all.
                if (scene3Line == 3)
                {
                    scenetext.SetActive(false);
                    // The panel is deactivated first, yet the rest of this branch still runs
                    // because nothing in it yields.
                    gameObject.SetActive(false); 
                    gameObject.transform.FindChild("Spinner").GetComponent<Image>().enabled = false;
                    Lvl5box.SetActive(false);
                    // Removes Lvl5box's minimap marker as well as hiding the box, and stops
                    // lvl5Mayor's InfTalk animation.
                    Lvl5box.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    lvl5Mayor.GetComponent<Animator>().SetBool("InfTalk",false);
                    // Besides the HUD that scene 2 restores, this also turns on the timer, the
                    // special attack button and power.
                    Level5object2.SetActive(true);
                    MiniMap.GetComponent<Canvas>().enabled = true;
                    Healthbar.SetActive(true);
                    JumpB.SetActive(true);
                    CrouchB.SetActive(true);
                    SprintB.SetActive(true);
                    punchB.SetActive(true);
                    pause.SetActive(true);
                    timer.SetActive(true);
                    specialattackB.SetActive(true);
                    LeftAn.GetComponent<Image>().enabled = true;
                    LeftAnBg.GetComponent<Image>().enabled = true;
                    Healthbar.SetActive(true);
                    power.SetActive(true);

                }
                else
                {

                    StartCoroutine(textobj.GetComponent<WriteMyText>().writetheText(textobj.GetComponent<Text>(), Convo[scene3Line], 0.01f));
                    scene3Line++;
                }
                break;

            case 4:
                // Four lines are shown, then the fifth press fades and, after 3 s, hands over from
                // lvl6cam to the player's camera.
                if (scene4Line == 4)
                {
                    scenetext.SetActive(false);
                    GetComponent<Image>().enabled = false;
                    gameObject.transform.FindChild("Spinner").GetComponent<Image>().enabled = false;
                    lvl6T1.GetComponent<Animator>().SetBool("InfTalk", false);
                    lvl6T2.GetComponent<Animator>().SetBool("talk2", false);
                    Instantiate(fadepain);
                    yield return new WaitForSeconds(3f);
                    // Swaps lvl6cam for MainCharcam, shows the player, removes both talkers and
                    // activates the three Lvl6E objects along with the HUD.
                    lvl6cam.SetActive(false);
                    MainCharcam.SetActive(true);
                    MainChar.SetActive(true);
                    lvl6T1.SetActive(false);
                    lvl6T2.SetActive(false);
                    MiniMap.GetComponent<Canvas>().enabled = true;
                    Healthbar.SetActive(true);
                    JumpB.SetActive(true);
                    CrouchB.SetActive(true);
                    SprintB.SetActive(true);
                    punchB.SetActive(true);
                    power.SetActive(true);
                    pause.SetActive(true);
                    LeftAn.GetComponent<Image>().enabled = true;
                    LeftAnBg.GetComponent<Image>().enabled = true;
                    Healthbar.SetActive(true);
                    Lvl6E1.SetActive(true);
                    Lvl6E2.SetActive(true);
                    Lvl6E3.SetActive(true);
                    gameObject.SetActive(false);
                    GetComponent<Image>().enabled = true;



                }
                else
                {

                    StartCoroutine(textobj.GetComponent<WriteMyText>().writetheText(textobj.GetComponent<Text>(), Convo[scene4Line], 0.01f));
                    scene4Line++;
                }
                break;

            case 5:
                // Scenes 5 to 7 share scene5to7Line. Scene 5 ends on the fourth press, after
                // Convo[0] to Convo[2].
                if (scene5to7Line == 3)
                {
                    scenetext.SetActive(false);
                    GetComponent<Image>().enabled = false;
                    Levelsuccess.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();
                    gameObject.SetActive(false);
                    GetComponent<Image>().enabled = true;
                }
                else
                {

                    StartCoroutine(textobj.GetComponent<WriteMyText>().writetheText(textobj.GetComponent<Text>(), Convo[scene5to7Line], 0.01f));
                    scene5to7Line = scene5to7Line + 1;
                }
                break;

            case 6:
                // Scenes 6 and 7 end on the third press, after two lines. They also hide
                // Pickbutton and the Spinner image before reporting success.
                if (scene5to7Line == 2)
                {
                    scenetext.SetActive(false);
                    GetComponent<Image>().enabled = false;
                    Pickbutton.SetActive(false);
                    gameObject.transform.FindChild("Spinner").GetComponent<Image>().enabled = false;
                    Levelsuccess.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();

                    gameObject.SetActive(false);
                    GetComponent<Image>().enabled = true;
                }
                else
                {

                    StartCoroutine(textobj.GetComponent<WriteMyText>().writetheText(textobj.GetComponent<Text>(), Convo[scene5to7Line], 0.01f));
                    scene5to7Line = scene5to7Line + 1;
                }
                break;

            case 7:
                if (scene5to7Line == 2)
                {
                    scenetext.SetActive(false);
                    GetComponent<Image>().enabled = false;
                    Pickbutton.SetActive(false);
                     gameObject.transform.FindChild("Spinner").GetComponent<Image>().enabled = false;
                    Levelsuccess.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();
                    gameObject.SetActive(false);
                    GetComponent<Image>().enabled = true;
                }
                else
                {

                    StartCoroutine(textobj.GetComponent<WriteMyText>().writetheText(textobj.GetComponent<Text>(), Convo[scene5to7Line], 0.01f));
                    scene5to7Line = scene5to7Line + 1;
                }
                break;
            case 8:
                // Scene 8 reuses scene1and8Line and ends on the third press, after Convo[0] and
                // Convo[1].
                if (scene1and8Line == 2)
                {
                    yield return new WaitForSeconds(0f);
                    scenetext.SetActive(false);
                    GetComponent<Image>().enabled = false;
                   
                    Levelsuccess.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();
                    gameObject.SetActive(false);
                    GetComponent<Image>().enabled = true;
                }
                else
                {

                    StartCoroutine(textobj.GetComponent<WriteMyText>().writetheText(textobj.GetComponent<Text>(), Convo[scene1and8Line], 0.01f));
                    scene1and8Line = scene1and8Line + 1;
                }
                break;
        }
        // Runs after every branch; closing branches with waits reach it only after those waits. In
        // the typing branches the button stays disabled until writetheText finishes the line.
        GetComponent<Button>().interactable = false;
    }

}
