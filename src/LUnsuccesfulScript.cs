using UnityEngine;

public class LUnsuccesfulScript : MonoBehaviour {

    public GameObject LevelCompletePanel;
    public GameObject LevelFailPanel;

    public void LeveLSuccesful()
    {
        LevelCompletePanel.SetActive(true);
        //unlock the next level as the parking does, never past 10 and never lower
        if (PlayerPrefs.GetInt("levelNo") != 10 && PlayerPrefs.GetInt("levelNo") >= PlayerPrefs.GetInt("NextLevel"))
        {
            PlayerPrefs.SetInt("NextLevel", PlayerPrefs.GetInt("levelNo") + 1);
        }
        Time.timeScale = 0;
    }

    public void LevelFail()
    {
        LevelFailPanel.SetActive(true);
        Time.timeScale = 0;
    }
}
