/*
 * Finishes a police enemy tagged "En1" on contact: clears its Policescript caught and enemymove
 * flags, starts PoliceDamage(100) and plays the parent's kick animation.
 */
using UnityEngine;

public class enemystopping : MonoBehaviour {


    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "En1")
        {
                obj.gameObject.GetComponentInChildren<Policescript>().caught = false;
                obj.gameObject.GetComponentInChildren<Policescript>().enemymove = false;
            obj.gameObject.GetComponent<policehealth>().StartCoroutine(obj.GetComponent<policehealth>().PoliceDamage(100));
										

            GetComponentInParent<Animator>().SetTrigger("kicking");
            // Disabling this collider makes the kick happen only once.
            GetComponent<BoxCollider>().enabled = false;
            GetComponentInParent <Animator>().SetBool("pullstring", false);
        }


      
    }

}
