/*
 * Advances a short dialogue: each OK press hands the next Convo entry, with 0.04f, to WriteMyText
 * to type into textobj's Text, stops after three lines, and disables the button that was pressed.
 */
using UnityEngine;

public class nextconvo2 : MonoBehaviour
{

    public GameObject textobj;
    public string[] Convo;
    int line = 0;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OkPressed2()
    {
        
        print("In cutscnene3");
        if (line == 3)
        {
        }
     
        else
        {
            StartCoroutine(textobj.GetComponent<WriteMyText>().writetheText(textobj.GetComponent<UnityEngine.UI.Text>(), Convo[line], 0.04f));
            line++;
        }
        // This runs on every press, even after the last line.
        gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
    }
}
