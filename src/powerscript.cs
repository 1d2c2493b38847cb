/*
 * Runs the player's power attack: when called with true, it plays the attack animation and enables
 * the enemy-stopping box collider for three seconds, locking the power button for the same time.
 */
using UnityEngine;
using System.Collections;

public class powerscript : MonoBehaviour
{

    public bool sh;
    public GameObject MainPlayer;
    public UnityEngine.UI.Button Powerbutton;
    public GameObject Enemystopping;
    GameObject powerball;
    public void PowerShoot(bool sh)
    {
        StartCoroutine(PShoots(sh));
    }
    IEnumerator PShoots(bool sh)
    {
        // Called with false, it does nothing.
        if (sh == true)
        {
            Enemystopping.GetComponent<BoxCollider>().enabled = true;
            MainPlayer.GetComponent<Animator>().SetTrigger("PowerAttack");
            Powerbutton.interactable = false;
            yield return new WaitForSeconds(3);
            Powerbutton.interactable = true;
            Enemystopping.GetComponent<BoxCollider>().enabled = false;
        }

    }
}
