/*
 * When an object tagged MainChar enters this trigger, the script hides the trigger's mesh and the
 * left analog stick images and sets the Boss animator's BossTalk flag. From then on, MainChar is
 * turned to face Boss every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl8gangstertalk : MonoBehaviour {


	public GameObject Boss,MainChar,CutSceneText,OkButton;
	public Image LeftAnalog,LeftAnalogBg;
	public string[] Conversation5;
	bool Reached=false;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Reached is never cleared here, so MainChar keeps facing Boss from the first trigger
		// entry onward.
		if (Reached) {
			MainChar.transform.LookAt (Boss.transform);
		}
	
	}



	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "MainChar") {
			// With the collider disabled, OnTriggerEnter cannot fire again, so this setup runs
			// only once.
			this.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Reached = true;
			LeftAnalog.enabled = false;
			LeftAnalogBg.enabled = false;
			Boss.GetComponent<Animator> ().SetBool ("BossTalk", true);
			this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
			
		}
	}
}
