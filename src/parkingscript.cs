/*
 * Detects a finished parking job: after enough time inside this trigger with a vehicle, it freezes
 * the car, hides the marker and driving controls, shows the result image, unlocks the next level
 * and pauses the game.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class parkingscript : MonoBehaviour {
    public GameObject car;
    public GameObject Gangster;
    public float timeStay;
    public GameObject im;
    public float fill;
    public GameObject accelarate;
    public GameObject reverse;
    public GameObject steerleft;
    public GameObject steerright;
	bool canshow = true;

	void  Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator OnTriggerStay(Collider obj)
    {
        // The timer grows on every stay callback from any collider, whatever its tag; the tag
        // check below only controls completion.
        timeStay += Time.deltaTime;
		fill = 0.002f;
        if (timeStay > 4 && obj.CompareTag("Vehicle"))
        {
            car.GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<MeshRenderer>().enabled = false;
            gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            accelarate.SetActive(false);
            reverse.SetActive(false);
            steerleft.SetActive(false);
            steerright.SetActive(false);

            im.SetActive(true);
            print (PlayerPrefs.GetInt("levelNo")+"  --  "+PlayerPrefs.GetInt("NextLevel"));
            // Unlocks the next level only when the player is on the newest unlocked one: on level
            // 3 with NextLevel 3, NextLevel becomes 4; replaying level 1 leaves it unchanged;
            // level 10 unlocks nothing further.
            if (PlayerPrefs.GetInt("levelNo") != 10 && PlayerPrefs.GetInt("levelNo") >= PlayerPrefs.GetInt("NextLevel"))
            {
                PlayerPrefs.SetInt("NextLevel", PlayerPrefs.GetInt("levelNo") + 1);
            }

			if (canshow) {
				canshow = false;
			}

            // Setting the time scale to zero freezes all scaled-time gameplay once the result
            // image is showing.
            Time.timeScale = 0;

            yield return new WaitForSeconds(0);
            
        }
    }

}
