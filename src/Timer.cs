/*
 * Counts down a per-level time limit, shows it as mm:ss and fails the level when it runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour {
    public Text timerText;//To display time

    public float Level_clockTime;// Time left to finish the level

    public bool allowTimer;

    public GameObject UnSuccessful;

    bool canshow = true;

    int levelNo;

    public void Start()
    {

        // Levels 2, 3, 4 and 6 get fixed limits in seconds; other levels keep the Inspector value.
        levelNo = PlayerPrefs.GetInt("levelNo", 1);
        if(levelNo==2)
        {
            Level_clockTime = 80;
        }
        if (levelNo == 3)
        {
            Level_clockTime = 85;
        }
        if (levelNo == 4)
        {
            Level_clockTime = 100;
        }
        if (levelNo == 6)
        {
            Level_clockTime = 110;
        }

    }


    public void LevelTimer()
    {

        if (Level_clockTime >0)
        {

            Level_clockTime = Level_clockTime - Time.deltaTime;
           
        }
        // Truncates to whole seconds: 85 shows 01:25, and a last step down to -0.01 casts to 0 and
        // shows 00:00.
        int seconds = (int)Level_clockTime % 60;
        int mins = (int)Level_clockTime / 60;
        timerText.text = mins.ToString("00") + ":" + seconds.ToString("00");

        

    }

    void Update()
    {
        
        if (allowTimer)
        {
        	

            LevelTimer();

            if (Level_clockTime <= 0)

            {

                UnSuccessful.GetComponent<LUnsuccesfulScript>().LevelFail();
                // Cleared so that LevelFail is called only once.
                allowTimer = false;
            }

        }
    }

}
