using UnityEngine;

public class nextconvo2 : MonoBehaviour
{

    public GameObject textobj;
    public string[] Convo;
    int tem = 0;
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
        if (tem == 3)
        {
        }
     
        else
        {
            StartCoroutine(textobj.GetComponent<WriteMyText>().writetheText(textobj.GetComponent<UnityEngine.UI.Text>(), Convo[tem], 0.04f));
            tem++;
        }
        gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
    }
}
