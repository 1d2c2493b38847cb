/*
 * Fires one bullet as a coroutine: it clones the bullet object at this object's position, shows
 * it, plays the shot sound, pushes it forward by speed, then holds shot true for cooldown seconds.
 */
using UnityEngine;
using System.Collections;

public class Fire_Script : MonoBehaviour {

    public GameObject bullet;
    public bool shot;
    public float speed;
    public float cooldown = 2f;
    public AudioClip shootsound;
    GameObject bult;

    IEnumerator TShoot()
    {
        shot = true;
        bult = Instantiate(bullet, transform.position, Quaternion.identity);
        bult.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(shootsound, 0.7f);
        bult.GetComponent<Rigidbody>().AddForce(transform.forward * speed);
        yield return new WaitForSeconds(cooldown);
        shot = false;
    }
}
