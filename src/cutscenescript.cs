/*
 * Sets up one level when the scene starts, using the saved "levelNo" preference. Awake applies the
 * saved sound and shadow settings, moves the player to that level's spawn point and starts the
 * matching level coroutine. Most level coroutines switch on the level's scenery and a cutscene
 * camera, wait, spawn the fadepain object, wait three more seconds, then swap the cutscene camera
 * for the player and main camera. Every coroutine sets NoEnemies, gives that level's conversation
 * array and brief number to the briefconvo component on BriefOkButton, and starts its OkPress
 * coroutine. Levels 5 and 10 skip the cutscene and go straight to the player.
 */
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using System.Collections;
using System.Collections.Generic;
using ConsoliDLL;
using UnityEngine;

public class cutscenescript : MonoBehaviour
{
    /// <summary>
    /// Prefab instantiated once per cutscene, three seconds before the cutscene camera is switched
    /// off.
    /// </summary>
    public GameObject fadepain;
    public GameObject maincharacter;
    public GameObject maincharacter1;
    public GameObject maincharacter2;
    public GameObject maincam;

    public GameObject minimap;
    /// <summary>
    /// Brief texts by level: conversation is used by level 1 and conversationN by level N+1, so
    /// conversation9 belongs to level 10.
    /// </summary>
    public string[] conversation;
    public string[] conversation1;
    public string[] conversation2;
    public string[] conversation3;
    public string[] conversation4;
    public string[] conversation5;
    public string[] conversation6;

    public string[] conversation7;
    public string[] conversation8;
    public string[] conversation9;

    public GameObject okbtn;
    public UnityEngine.UI.Text convoText;
    public GameObject cutscenetext;
    /// <summary>
    /// Overwritten in Awake from the "levelNo" preference (default 1), so any value set in the
    /// Inspector is replaced.
    /// </summary>
    public int levelNo;

    public UnityEngine.UI.Image LeftAnalog;
    public UnityEngine.UI.Image LeftAnalogBg;
    
   
    public GameObject InfoBox;
    public GameObject Mmap;

    public GameObject BriefOkButton;
    public GameObject Brieftextbar;
    /// <summary>
    /// Parent of the per-level holders: child levelNo-1 is the level's holder, and that holder's
    /// first child marks where the player starts.
    /// </summary>
    public GameObject Level;
    /// <summary>
    /// Set by each level coroutine: 2, 4, 3, 4, 5, 4, 4, 4, 4 and 10 for levels 1 through 10.
    /// </summary>
    public int NoEnemies;

    public bool Lvl5;
    public bool Lvl4;
    public int killCount;

    public GameObject PHealth;
    public GameObject pause;

    public GameObject CImage;
    public GameObject SoundG;
    
    int BGMV;
    int HG;
    public GameObject DirLight;
    public GameObject Level1Cam;
    public GameObject Level1Char1;
    public GameObject Level1Char2;
    public GameObject Level1Char3;
    public GameObject Level1car;
    public GameObject Level1changecloth;
    public GameObject Level1Environemnt;


    public GameObject Level3objec1;
    public GameObject Level3cam;


    public GameObject Level4En1;
    public GameObject Level4En2;
    public GameObject Level4Civ;

    public GameObject Level4cam;

    public GameObject Lvl6cam;

    public GameObject Level8En1;
    public GameObject Level8En2;
    public GameObject Level8En3;
    public GameObject Level8Acar;
    public GameObject Level8cam;

    public GameObject Level9En1;
    public GameObject Level9En2;
    public GameObject Level9En3;
    public GameObject Level9cam;
    public GameObject Level9Mayor;

    public GameObject Level4En3;
    public GameObject Level4En4;
    public GameObject Level4Civ2;
    public GameObject sword;

    public GameObject Level2cam;
    public GameObject Level2En1;
    public GameObject Level2En2;
    public GameObject Level2En3;
    public GameObject Level2civilian;
    public GameObject level2environment;
    public GameObject level9M;
    public GameObject Level8police;

    public GameObject Arrow;
    
    
	public GameObject Level1maincharacter;
	
	public GameObject level3environment;
	
	public GameObject level4environment;
	
	public GameObject level5things;
	
	public GameObject level7cam;
	public GameObject level7things;
	
	public GameObject level9environment;
	
	public GameObject Level6things;
	public GameObject level6gangster;
	
	public GameObject level10things;


	bool onced;
	
	
    void Awake(){
		// The null check lets the scene run when no ConsoliAds instance exists.
		if (ConsoliAds.Instance) ConsoliAds.Instance.HideBanner();

		// Forces 1280 by 720 full screen every time the scene loads.
		Screen.SetResolution(1280, 720, true); 

        // Default 2 means sound is on when the preference was never saved; values other than 1 or
        // 2 leave SoundG as it was placed in the scene.
        BGMV = PlayerPrefs.GetInt("BGM", 2);
		if (BGMV == 1)
		{
			SoundG.SetActive(false);

		}

		else if (BGMV == 2)
		{
			SoundG.SetActive(true);
		}

        // Same 1/2 scheme for shadows: 1 sets the directional light's shadow strength to 0 and 2
        // sets it to 0.8; any other value keeps the scene's setting.
        HG = PlayerPrefs.GetInt("HG", 2);
        if (HG == 1)
        {
            DirLight.GetComponent<Light>().shadowStrength = 0f;
        }
        else if (HG == 2)
        {
            DirLight.GetComponent<Light>().shadowStrength = 0.8f;
        }
        // The saved level, default 1, picks both the spawn point and which coroutine runs below.
        levelNo = PlayerPrefs.GetInt("levelNo", 1);
        
        // Level 1 plays with its own player object, Level1maincharacter, so the spawn is applied
        // to it instead of maincharacter. Example: levelNo 3 takes Level child 2, then that
        // child's child 0. A levelNo below 1 or above Level's child count makes GetChild throw
        // before any coroutine starts.
        if (levelNo == 1)
		{
			Level1maincharacter.transform.position= Level.transform.GetChild(levelNo-1).transform.GetChild(0).transform.position;
		}
		else
		{
			maincharacter.transform.position = Level.transform.GetChild(levelNo - 1).transform.GetChild(0).transform.position;
		}
		
       
       
        // Only 1 to 10 start a coroutine; a level number that has a spawn holder but lies outside
        // that range gets the spawn move and nothing else.
        switch(levelNo)
        {
            case 1:
                // Reset to 1 because every coroutine waits with WaitForSeconds, which counts
                // scaled time and would never finish while timeScale is 0.
                Time.timeScale = 1;
                StartCoroutine(Level1CutSceneManage());
                break;

			case 2:
				Time.timeScale = 1;

                    StartCoroutine(Level2CutSceneManage());
                break;
            case 3:
                Time.timeScale = 1;

                StartCoroutine(Level3Manager());
                break;

            case 4:
                Time.timeScale = 1;

                StartCoroutine(Level4Manager());
                break;
            case 5:
                Time.timeScale = 1;

                StartCoroutine(Level5Manager());
                break;
            case 6:
                Time.timeScale = 1;

                StartCoroutine(Level6Manager());

                break;

            case 7:
                Time.timeScale = 1;

                StartCoroutine(Level7Manager());
                break;
        
            case 8:
                Time.timeScale = 1;

                StartCoroutine(Level8Manager());
                break;

            case 9:
                Time.timeScale = 1;
 
                StartCoroutine(Level9Manager());
                break;
            case 10:
                Time.timeScale = 1;

                StartCoroutine(Level10Manager());
                break;
        }

    }

    /// <summary>
    /// Level 1 plays a six-second cutscene: 3 seconds, then fadepain, then 3 more before the
    /// cutscene objects go off. Unlike the other levels, it shows Level1maincharacter and
    /// Level1changecloth rather than maincharacter, and it leaves Level1Environemnt active for
    /// play.
    /// </summary>
    public IEnumerator Level1CutSceneManage()
    {
       
        Level1Environemnt.SetActive(true);
		Level1Char1.SetActive(true);
		Level1Char2.SetActive(true);
		Level1Char3.SetActive(true);
        Level1car.SetActive(true);
        Level1Cam.SetActive(true);
        yield return new WaitForSeconds(3f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        Level1Char1.SetActive(false);
        
        Level1Char1.SetActive(false);
        Level1Char2.SetActive(false);
        Level1Char2.GetComponent<bl_MiniMapItem>().HideItem();
        Level1Char3.SetActive(false);
        Level1Char3.GetComponent<bl_MiniMapItem>().HideItem();
        Level1car.SetActive(false);
        Level1Cam.SetActive(false);
        // The minimap follows Level1maincharacter here because level 1 plays with that object
        // instead of maincharacter.
        minimap.GetComponent<bl_MiniMap>().m_Target = Level1maincharacter;
        Level1maincharacter.SetActive(true);
        Level1changecloth.SetActive(true);
        maincam.SetActive(true);
        NoEnemies = 2;
        {
            // Convo and BriefNo are assigned before OkPress is started, so the coroutine begins
            // with this level's text; the same three steps close every level coroutine.
            BriefOkButton.SetActive(true);
            Brieftextbar.SetActive(true);
            BriefOkButton.GetComponent<briefconvo>().Convo = conversation;
            BriefOkButton.GetComponent<briefconvo>().BriefNo = 1;
            BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
        }
    }

    /// <summary>
    /// Level 2 uses level2environment, which level 5 also uses, and plays a 3 + 3 second cutscene;
    /// the enemies and the civilian stay active into play.
    /// </summary>
    public IEnumerator Level2CutSceneManage()
    {
        // A zero wait still suspends the coroutine, so the level setup runs after Awake has
        // returned rather than inside it.
        yield return new WaitForSeconds(0f);

        level2environment.SetActive(true);
        NoEnemies = 4;
        Level2En1.SetActive(true);
        Level2En2.SetActive(true);
        Level2En3.SetActive(true);
        Level2civilian.SetActive(true);
        Level2cam.SetActive(true);

        yield return new WaitForSeconds(3f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        Level2cam.SetActive(false);

        maincharacter.SetActive(true);
        maincam.SetActive(true);


        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation1;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 2;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());

    }

    /// <summary>
    /// Level 3 shares level3environment with levels 7 and 8; its cutscene lasts 4.5 + 3 = 7.5
    /// seconds.
    /// </summary>
    public IEnumerator Level3Manager()
    {
        yield return new WaitForSeconds(0f);

        level3environment.SetActive(true);
        NoEnemies = 3;
        Level3objec1.SetActive(true);
        Level3cam.SetActive(true);
        yield return new WaitForSeconds(4.5f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        Level3cam.SetActive(false);
        maincharacter.SetActive(true);
        maincam.SetActive(true);
        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation2;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 3;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());


    }

    /// <summary>
    /// All six level 4 actors are switched on and stay on after the 3 + 3 second cutscene; only
    /// Level4cam is turned off.
    /// </summary>
    public IEnumerator Level4Manager()
    {
        yield return new WaitForSeconds(0f);

        NoEnemies = 4;

        level4environment.SetActive(true);
        Level4En1.SetActive(true);
        Level4En2.SetActive(true);
        Level4Civ.SetActive(true);
        Level4En3.SetActive(true);
        Level4En4.SetActive(true);
        Level4Civ2.SetActive(true);
        Level4cam.SetActive(true);
        yield return new WaitForSeconds(3f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        Level4cam.SetActive(false);
        maincharacter.SetActive(true);
        maincam.SetActive(true);

        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation3;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 4;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());


    }
    /// <summary>
    /// Level 5 has no cutscene: after the zero wait it shows level2environment, level5things and
    /// the player at once, then starts brief 5.
    /// </summary>
    public IEnumerator Level5Manager()
    {
        yield return new WaitForSeconds(0f);
        NoEnemies = 5;

        level2environment.SetActive(true);
        level5things.SetActive(true);
        maincharacter.SetActive(true);
        maincam.SetActive(true);

        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation4;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 5;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());

    }
    /// <summary>
    /// Level 6 plays on level9environment; level6gangster appears only during the 3 + 3 second
    /// cutscene and is switched off together with Lvl6cam.
    /// </summary>
    public IEnumerator Level6Manager()
    {
        yield return new WaitForSeconds(0f);
        NoEnemies = 4;
        level9environment.SetActive(true);
        Level6things.SetActive(true);
        level6gangster.SetActive(true);
        Lvl6cam.SetActive(true);
        yield return new WaitForSeconds(3f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);

        Lvl6cam.SetActive(false);
        level6gangster.SetActive(false);
        maincharacter.SetActive(true);
        maincam.SetActive(true);

        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation5;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 6;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());


    }

    /// <summary>
    /// Level 7 follows the level 3 pattern: level3environment, a 4.5 + 3 second cutscene, then
    /// brief 7 with conversation6.
    /// </summary>
    public IEnumerator Level7Manager()
    {
        yield return new WaitForSeconds(0f);

        level3environment.SetActive(true);
        NoEnemies = 4;
        level7things.SetActive(true);
        level7cam.SetActive(true);
        yield return new WaitForSeconds(4.5f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        level7cam.SetActive(false);
        maincharacter.SetActive(true);
        maincam.SetActive(true);

        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation6;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 7;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }

    /// <summary>
    /// Written before Level8Manager but started for levelNo 9. The cutscene lasts 2.5 + 3 = 5.5
    /// seconds on level9environment, and Level9Mayor and level9M stay active afterwards.
    /// </summary>
    public IEnumerator Level9Manager()
    {
        yield return new WaitForSeconds(0f);
        NoEnemies = 4;
        level9environment.SetActive(true);
        Level9En1.SetActive(true);
        Level9En2.SetActive(true);
        Level9En3.SetActive(true);
        Level9Mayor.SetActive(true);
        level9M.SetActive(true);
        Level9cam.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        Level9cam.SetActive(false);
        maincharacter.SetActive(true);
        maincam.SetActive(true);

        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation8;

        BriefOkButton.GetComponent<briefconvo>().BriefNo = 9;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }

    /// <summary>
    /// Level 8 also uses level3environment with a 2.5 + 3 second cutscene; Level8police and
    /// Level8Acar stay active into play.
    /// </summary>
    public IEnumerator Level8Manager()
    {
        yield return new WaitForSeconds(0f);
        NoEnemies = 4;
        level3environment.SetActive(true);
        Level8En1.SetActive(true);
        Level8En2.SetActive(true);
        Level8En3.SetActive(true);
        Level8Acar.SetActive(true);
        Level8cam.SetActive(true);
        Level8police.SetActive(true);

        yield return new WaitForSeconds(2.5f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        Level8cam.SetActive(false);
        maincharacter.SetActive(true);
        maincam.SetActive(true);

        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation7;

        BriefOkButton.GetComponent<briefconvo>().BriefNo = 8;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }
    /// <summary>
    /// Level 10 has no cutscene and the highest NoEnemies, 10, on level9environment with
    /// level10things.
    /// </summary>
    public IEnumerator Level10Manager()
    {
        yield return new WaitForSeconds(0f);
        NoEnemies = 10;
        level9environment.SetActive(true);
        level10things.SetActive(true);
        maincharacter.SetActive(true);
        maincam.SetActive(true);

        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation9;

        BriefOkButton.GetComponent<briefconvo>().BriefNo = 10;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }

}
