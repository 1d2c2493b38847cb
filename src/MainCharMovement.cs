using UnityEngine;

public class MainCharMovement : MonoBehaviour {
	private Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		// The axis value, from -1 to 1, drives the walk parameter directly.
		float vel = Input.GetAxis ("vertical");	
		anim.SetFloat ("walk", vel);
	}
}
