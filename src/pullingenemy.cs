/*
 * Pulls in a police enemy: when this object hits one tagged "En1", it waits 2.5 seconds, destroys
 * itself, clears the enemy's caught flag, starts the pull animation on "Spider1", and sets the
 * enemy's movetowards and enemymove flags.
 */
using UnityEngine;
using System.Collections;

public class pullingenemy : MonoBehaviour
{

    public IEnumerator waitingforsec()
    {
        yield return new WaitForSeconds(2.5f);
    }
    IEnumerator OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "En1")
        {
            yield return StartCoroutine("waitingforsec");
            // Destroy takes effect at the end of the frame, so the lines after it still run.
            Destroy(gameObject);
            if (obj.gameObject.GetComponent<Animator>())
            {
                obj.gameObject.GetComponentInChildren<Policescript>().caught = false;
                UnityEngine.GameObject.Find("Spider1").GetComponent<Animator>().SetBool("pullstring", true);
                obj.gameObject.GetComponent<Animator>().SetBool("movetowards", true);

                //this is for police enemy 
                obj.gameObject.GetComponentInChildren<Policescript>().enemymove = true;
            }
        }

    }

}
