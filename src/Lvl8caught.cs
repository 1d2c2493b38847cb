using UnityEngine;
using System.Collections;

public class Lvl8caught : MonoBehaviour {

	public GameObject Unsuccessful, MainChar;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "MainChar") {
			MainChar.SetActive(false);
			StartCoroutine(waiting1());
		}
	}

	/// <summary>
	/// Hides the player at once, then shows the failure screen three seconds later.
	/// </summary>
	public IEnumerator waiting1(){
		yield return new WaitForSeconds(3f);
		Unsuccessful.SetActive(true);
	}

}
