/*
 * Keeps an enemy's hit points and shows them as EnemyHealthIm's fill, hp over maxhp, so 80 of 100
 * fills 0.8. EnemyDamage subtracts each hit. On the first drop to zero or below it disables the
 * collider, the agent and CaughtObject's enemyfollow, adds a kill to the cutscenescript and plays
 * Death1. 4.5 s later it hides the enemy and, if killCount equals NoEnemies, reports success.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemHealth : MonoBehaviour {

    public Image EnemyHealthIm;
    public bool isDead;
    private Animator anim;
    public GameObject SuccesfulImage;
    public int maxhp = 100;
    public int hp = 100;

    public GameObject CutsceneManager;
    public GameObject CaughtObject;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
        EnemyHealthIm.GetComponent<Image>().fillAmount = (float)hp / maxhp;
    }

    public IEnumerator EnemyDamage(int hamount)
    {
        hp -= hamount;
        EnemyHealthIm.GetComponent<Image>().fillAmount = (float)hp / maxhp;

        // isDead lets later hits push hp further down but never counts the kill a second time.
        if (hp <= 0 && !isDead)
        {
            isDead = true;
            GetComponent<CapsuleCollider>().enabled = false;
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().Stop();
            CaughtObject.GetComponent<enemyfollow>().enabled = false;
            CutsceneManager.GetComponent<cutscenescript>().killCount++;
            anim.SetTrigger("Death1");
            yield return new WaitForSeconds(4.5f);
            gameObject.SetActive(false);
            gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);

            if (CutsceneManager.GetComponent<cutscenescript>().killCount == CutsceneManager.GetComponent<cutscenescript>().NoEnemies)
            {
                SuccesfulImage.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();
            }
        }
    }
}
