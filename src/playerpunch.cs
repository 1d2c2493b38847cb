/*
 * Hitbox for player attacks: when it enters an enemy's trigger, the damage depends on the tag: 20
 * to "En" enemies through EnemHealth, 20 to "En1" police through policehealth, and 18 to "Tank"
 * objects through Tank_Health.
 */
using UnityEngine;

public class playerpunch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider obj)
    {
        // En and En1 hits also need an Animator on the target for the hit reaction, but tank hits
        // do not.
        if (obj.tag == "En" &&obj.gameObject.GetComponent<Animator>())
        {
            Debug.Log("pehlaaa "+obj.gameObject.name);
            obj.gameObject.GetComponent<Animator>().SetTrigger("HitT");
            // The damage coroutine is started on the target's own component, so it runs on the
            // target rather than on this hitbox.
            obj.gameObject.GetComponent<EnemHealth>().StartCoroutine(obj.GetComponent<EnemHealth>().EnemyDamage(20));
        }
        if (obj.tag == "En1" && obj.gameObject.GetComponent<Animator>())
        {
            Debug.Log("dusraaaaa "+obj.gameObject.name);
                obj.gameObject.GetComponent<Animator>().SetTrigger("HitToBody");
            obj.gameObject.GetComponent<policehealth>().StartCoroutine(obj.GetComponent<policehealth>().PoliceDamage(20));
        }
        if (obj.tag == "Tank")
        {
            GameObject go = obj.gameObject;
            go.GetComponent<Tank_Health>().StartCoroutine(go.GetComponent<Tank_Health>().TankDamage(18));
        }
    }
}
