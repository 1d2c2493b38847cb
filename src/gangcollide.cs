using UnityEngine;

public class gangcollide : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Removes this object the moment anything tagged "Vehicle" touches it.
    /// </summary>
    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "Vehicle")
        {


            Destroy(gameObject);

        }

    }

}
