/*
 * Lets the main character plant a bomb here: on contact it plays the plant animation, then after
 * three seconds replaces this spot with the bomb and reveals the level end point.
 */
using UnityEngine;
using System.Collections;

public class plantingscript : MonoBehaviour {

	public GameObject MainChar,Lvl8EndPoint;
	public GameObject bomb;
	// Use this for initialization
	void Start () {
        
    }

	// Update is called once per frame
	void Update () {
    }

	void OnTriggerEnter(Collider obj)
	{
		if(obj.tag == "MainChar")
		{
			// Disabling only the collider stops repeat triggers but keeps this object, and with it
			// the coroutine, alive through the wait.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<MeshRenderer> ().enabled = false;
			gameObject.GetComponent<bl_MiniMapItem> ().DestroyItem (true);
			MainChar.GetComponent<Animator> ().SetTrigger ("plant");
			StartCoroutine (waiting ());
		}
	}

	public IEnumerator waiting()
	{
		yield return new WaitForSeconds (3);
		gameObject.SetActive (false);
		bomb.SetActive (true);
		Lvl8EndPoint.SetActive (true);
	}
}
