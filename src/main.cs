using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Main menu: restores the BGM, SFX and HG toggles from PlayerPrefs, then fades and loads scene 1.
/// </summary>
public class main : MonoBehaviour
	{
	    //for the fade  to another scene
    public GameObject LoadingImage;
	
		private AudioSource Mainsound;
	
		//SETTINGS ------------------------
		public GameObject panel1;
		public Image BGMIM;
		public Image SFXIM;
		public Image HGIM;

		//bgm checker if true then music is on ELSE if music false then is off
		private bool BGMB = true;
		private bool SFXB = true;
		private bool HGB = true;
		private int BGMV;
		private int SFX;
		private int HG;
	    public GameObject SoundMain;
	    public GameObject loadingfillIm;
	    public GameObject MainSpider;
    	public GameObject play;
    	public GameObject rateus;
    	public GameObject more;
    	public GameObject privacy;
	    public GameObject fadepain;
	    public GameObject maincamera;
	    public GameObject loadingcamera;
	    public GameObject logo;
	    public GameObject loadingspiderhero;
	    // Use this for initialization
	    void Start ()
		{
			//BGM 1 means its off playerprefs 2 means its on
			BGMV= PlayerPrefs.GetInt ("BGM", 2);
			print (BGMV+"   Value");
		if (BGMV == 1)
        {
			SoundMain.SetActive(false);
            BGMIM.GetComponent<Image>().enabled = false;
			BGMB = false;
		}
		else if(BGMV == 2) 
		{
			SoundMain.SetActive(true);
				//the image being true means it shows its on
                BGMIM.GetComponent<Image>().enabled = true;
		}
			
			// SFX and HG only drive their toggle images in this class.
			SFX= PlayerPrefs.GetInt ("SFX", 2);
			if (SFX == 1)
			{
				SFXIM.GetComponent<Image>().enabled = false;
				SFXB = false;
				
			}
			else if(SFX == 2) 
			{
				SFXIM.GetComponent<Image>().enabled = true;
			}
			
			HG=PlayerPrefs.GetInt ("HG", 2);
			if (HG == 1)
			{
				HGIM.GetComponent<Image>().enabled = false;
				HGB = false;
			}
			else if(HG == 2) 
			{
				HGIM.GetComponent<Image>().enabled = true;
			}
	}

	/// <summary>
	/// The buttons and logo hide at once; the camera swap comes 3 seconds after the fade is
	/// spawned.
	/// </summary>
	IEnumerator loadingscene()
	{
	    play.SetActive(false);
        rateus.SetActive(false);
        more.SetActive(false);
        privacy.SetActive(false);
        logo.SetActive(false);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3);
        maincamera.SetActive(false);
        loadingspiderhero.SetActive(true);
        loadingcamera.SetActive(true);
	}

	public void Play()
	{
        // Both coroutines run side by side. The loading view appears at 3 seconds and scene 1
        // loads at 7, so the loading view shows for about 4 seconds.
        StartCoroutine("loadingscene");
	    loadingfillIm.SetActive(true);
        StartCoroutine("Wait_for_loading");
    }

    IEnumerator Wait_for_loading()
    {
        // The interstitial shows only if the ads singleton exists; the 7 second wait runs either
        // way.
        if (ConsoliAds.Instance) ConsoliAds.Instance.ShowInterstitial(1);
        yield return new WaitForSeconds(7f);
        Application.LoadLevel(1);
    }
    #region SETTingsCallbacs

    //Setings button clciked
    public void Settings()
    {
        panel1.SetActive(true);
    }

    //OK button clciked to close the setting panel
    public void oksettingbutton()
    {
        panel1.SetActive(false);
    }

    //BGM onclikc toggle inside the setting ----------------
    public void BGMtogglevalue()

    {
        // Flipping the flag rather than rereading the pref works because Start set the flag from
        // the pref.
        if (BGMB==true)
        {
            BGMB = false;
			//set player prefs 1 means off 2 means on
            PlayerPrefs.SetInt("BGM", 1);
            //music off make bgmusic as false
            SoundMain.SetActive(false);
            //Hiding the on state of the toggle
            BGMIM.GetComponent<Image>().enabled = false;

        }
        else if (BGMB==false)
        {
            BGMB = true;
			 //set player prefs 1 means off 2 means on
            PlayerPrefs.SetInt("BGM", 2);
            //music on make bgmusic as active
            SoundMain.SetActive(true);
            //View the on state of the toggle
            BGMIM.GetComponent<Image>().enabled = true;

        }
    }

    //SFX onclikc toggle inside the setting -----------
    public void SFXtogglevalue()

    {
		if (SFXB==true)
        {
			SFXB = false;
			PlayerPrefs.SetInt("SFX",1);

			SFXIM.GetComponent<Image>().enabled = false;

        }
		else if (SFXB==false)
        {
			SFXB = true;
			PlayerPrefs.SetInt("SFX",2);
			SFXIM.GetComponent<Image>().enabled = true;

        }
    }

    //Help  onclikc toggle inside the setting -------------
    public void HGtogglevalue()

    {
			if (HGB==true)
			{
				HGB = false;
				PlayerPrefs.SetInt("HG",1);
				HGIM.GetComponent<Image>().enabled = false;
			}
			else if(HGB==false)
			{
				HGB=true;
				PlayerPrefs.SetInt("HG",2);
				HGIM.GetComponent<Image>().enabled = true;

			}
    }

    #endregion

    #region MoreAppsrateusCallbacks

    public void More() {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    public void RateUs() {
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
	}
    #endregion
}
