/*
 * When a collider tagged "MainChar" enters this trigger, turns off the trigger collider and mesh
 * so it fires once, hides the left analog stick images and sets Informant's InfTalk animation
 * bool. From then on, Update turns Lvl3mainC toward Infor every frame.
 */
using UnityEngine;

public class inftalk : MonoBehaviour {

    public GameObject Informant;
    public GameObject Lvl3MainChar;

    public string[] conversation3;
    public GameObject CutSceneText;
    public GameObject OkButton;

    public UnityEngine.UI.Image LeftAnalog;
	public UnityEngine.UI.Image LeftAnalogBg;

    public GameObject Minimap;
    public GameObject Mmap;

    public Transform Infor;
    public Transform Lvl3mainC;
    bool reach;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

        if (reach)
        {
            Lvl3mainC.transform.LookAt(Infor);


        }

    }
    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "MainChar")
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
            reach = true;
            
            LeftAnalog.enabled = false;
            LeftAnalogBg.enabled = false;
          

            Informant.GetComponent<Animator>().SetBool("InfTalk", true);

            gameObject.GetComponent<MeshRenderer>().enabled = false;

        }

    }

}
