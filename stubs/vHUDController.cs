// Stand-in for the Invector HUD's vHUDController, not its code: the HUD in the scene; a hit
// (damaged set) shows damageImage for a moment, then hides it.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class vHUDController : MonoBehaviour
{
    public static vHUDController instance;
    public Image damageImage;
    public bool damaged;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (damaged)
        {
            damaged = false;
            StartCoroutine(HideDamage());
        }
    }

    IEnumerator HideDamage()
    {
        yield return new WaitForSeconds(0.5f);
        damageImage.enabled = false;
    }
}
