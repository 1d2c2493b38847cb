/*
 * Each OK click runs OkPress. While lines are left, it types Convo[line] into textobj through
 * WriteMyText and moves on. The click after the last line hides Brieftextbar and the button, and
 * starts the timer for briefs 2, 3, 4 and 6. An empty Convo closes on the first click. Every click
 * leaves the button non-interactable.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class briefconvo : MonoBehaviour
{

    public GameObject textobj;
    public string[] Convo;
    public int BriefNo;
    public GameObject Brieftextbar;
    public GameObject timer;
    private int line = 0;

    public void Okpressing()
    {
        StartCoroutine(OkPress());
    }

    public IEnumerator OkPress()
    {
        if (line == Convo.Length)
        {
            yield return new WaitForSeconds(0f);
            Brieftextbar.SetActive(false);
            //the timed levels start their clock when the brief closes
            if (BriefNo == 2 || BriefNo == 3 || BriefNo == 4 || BriefNo == 6)
            {
                timer.SetActive(true);
                timer.GetComponent<Timer>().allowTimer = true;
            }
            gameObject.SetActive(false);
        }
        else
        {
            StartCoroutine(textobj.GetComponent<WriteMyText>().writetheText(textobj.GetComponent<Text>(), Convo[line], 0.01f));
            line = line + 1;
        }
        GetComponent<Button>().interactable = false;
    }
}
