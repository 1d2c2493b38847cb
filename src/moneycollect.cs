/*
 * When a collider tagged "talk" touches this pickup, it hides itself, removes its minimap marker
 * and turns on the carried bag and the level end point.
 */
using UnityEngine;

public class moneycollect : MonoBehaviour {

    // Use this for initialization
    public GameObject Baginspider;
    public GameObject Endpoint;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "talk")
        {
            gameObject.SetActive(false);
            gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            Baginspider.SetActive(true);
            Endpoint.SetActive(true);
        }
    }
}
