/*
 * Reports level success through LeveLSuccesful on Levelsuccess when a collider tagged "Mayor"
 * enters this trigger.
 */
using UnityEngine;

public class lvl9endscript : MonoBehaviour {

    public GameObject Levelsuccess;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Mayor"))
        {
            Levelsuccess.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();
        }

    }
}
