/*
 * Types a string into a Text one character per wait, and enables OkBtn once the last character has
 * been shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WriteMyText : MonoBehaviour 
{

    public GameObject OkBtn;
    public Text obj;
    public string text;
    public float speed = 2f;
    // Use this for initialization
    void Start () 
	{

    }
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public IEnumerator writetheText (Text obj, string text, float speed)
	{
		string gradualText = string.Empty;
		obj.text = "_";
        // An empty string never enters the loop, so OkBtn is not enabled.
        for (int i = 0; i < text.Length; i++)
        {
            gradualText = gradualText + text[i];
			obj.text = gradualText+ string.Empty;
			// Each character waits at least one frame, even with a 0.01 s speed.
			yield return new WaitForSeconds (speed);

			if (i == text.Length-1) 
			{
                OkBtn.SetActive(true);
                OkBtn.GetComponent<Button>().interactable = true;
			}

		}
		obj.text = text;
	}
	
}
