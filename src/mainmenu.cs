using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Level select: locks levels past saved progress, restores music and loads scene 2 for the chosen
/// level.
/// </summary>
public class mainmenu : MonoBehaviour {

    //for the fade  to another scene
    public GameObject LoadingImage;

	//SETTINGS
	private int BGMV;

	private AudioSource Mainsound;

	public UnityEngine.UI.Button[] Levels;
	int levelNo;

	public GameObject LvlSSound;
	public GameObject loadingfillIm;
	public GameObject levelspic;

	public GameObject backbutton;
	public GameObject maincamera;
	public GameObject loadingcamera;
	public GameObject fadepain;
	public GameObject spidey;

	public GameObject ratingpanel;
	public GameObject rewardedpanel;
	public GameObject loadingspiderhero;

	// Use this for initialization
	void Start ()
	{
		// if watched video then set the completed level as the watched one 
		// so that it doesnt cehk the value again and again 
		PlayerPrefs.SetInt ("watchvideo", PlayerPrefs.GetInt ("Completelevel"));
		spidey.SetActive (true);

		// Read before Lock, which uses it for the rating prompt; defaults to 1.
		levelNo = PlayerPrefs.GetInt ("levelNo", 1);

		//function for locking the levels not unlocked yet
		Lock ();

		Mainsound = GetComponent<AudioSource> ();

		//BGM 1 means its off playerprefs 2 means its on
		BGMV= PlayerPrefs.GetInt ("BGM", 2);
		if (BGMV == 1)
		{
			LvlSSound.SetActive(false);
		}
		else if(BGMV == 2) 
		{
			LvlSSound.SetActive(true);
		}
	}

	void  Lock()
	{
		//make the level buttons beyond the next unlocked level locked
		for (int i = 0; i < Levels.Length; i++) 
		{
			// NextLevel counts unlocked levels. With NextLevel 3, buttons 0 to 2 stay usable and
			// index 3 onward is disabled. Buttons are only disabled here, never re-enabled.
			if (i >= PlayerPrefs.GetInt ("NextLevel",1)) 
			{
				Levels [i].interactable =false;
			}
		}

		// Shows on even level numbers until Rateus saves "rated"; notnow only hides it for this
		// visit.
		if(PlayerPrefs.GetString("spiderrate","notrated") != "rated" && levelNo%2 == 0){
			ratingpanel.SetActive(true);
		}
	}

	IEnumerator MainGame()
	{
		levelspic.SetActive(false);
		backbutton.SetActive (false);
		Instantiate (fadepain);
		yield return new WaitForSeconds (3f);
        loadingspiderhero.SetActive(true);
		maincamera.SetActive (false);
		loadingcamera.SetActive (true);
	}
	public void levelselect(int leveln)
	{
		if (ConsoliAds.Instance) ConsoliAds.Instance.HideBanner();
		// Saved before loading so the next scene reads the chosen level.
		PlayerPrefs.SetInt ("levelNo", leveln);
		StartCoroutine ("MainGame");
		loadingfillIm.SetActive (true);
		if (ConsoliAds.Instance) {
			ConsoliAds.Instance.ShowInterstitial (2);
		}
		// Scene 2 loads at 8 seconds, 5 seconds after MainGame swaps to the loading camera.
		StartCoroutine ("Wait_for_load");
	}

	IEnumerator Wait_for_load()
	{
		yield return new WaitForSeconds(8f);
		Application.LoadLevelAsync (2);
	}

	public void RewardedVideoCancel()
	{
		rewardedpanel.SetActive (false);
		foreach (Text t in rewardedpanel.GetComponentsInChildren<Text>()) {
			t.gameObject.SetActive (false);
		}
	}

	public void Showvideo()
	{
		Debug.Log ("reward add");
		if (ConsoliAds.Instance) ConsoliAds.Instance.ShowRewardedVideo (5);
	}

	/// <summary>
	/// Same path as levelselect without the ad calls; levelNo must already hold the level.
	/// </summary>
	public   void VideoUpdate()
	{
		rewardedpanel.SetActive (false);
		StartCoroutine ("MainGame");
		loadingfillIm.SetActive (true);
		StartCoroutine ("Wait_for_load");
	}


	public void BackToMain()
	{
		Application.LoadLevel (0);
	}

	IEnumerator Wait_for_loading1()
	{
		yield return new WaitForSeconds(1f);
		Application.LoadLevel (0);
	}

	#region MainMenuAppsCallbacks---------------------------
	public void notnow()
	{
		ratingpanel.SetActive(false);
	}

	public void Rateus() {

		//to check if he has rated from the rate btn on main menu
		PlayerPrefs.SetString("spiderrate","rated");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
	}

    #endregion
}
