using UnityEngine;

/// <summary>
/// Carries no behaviour; attaching it has no effect.
/// </summary>
public class T_Bullet_Destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
