/*
 * Reports level success through LeveLSuccesful on Levelsuccess when a collider tagged "talk"
 * enters this trigger.
 */
using UnityEngine;

public class endscript : MonoBehaviour {

    public GameObject Levelsuccess;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("talk"))
        {
            Levelsuccess.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();
        }

    }
}
