/*
 * Covers the screen with a solid-colour GUITexture that fades in, fades back out and then destroys
 * itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PainFade2 : MonoBehaviour {
    [HideInInspector]
    public GameObject painFadeObj;

    private void Awake()
    {
        painFadeObj = gameObject;
        // The fade starts in Awake, so spawning the object is enough to trigger it; the colour
        // used is black.
        FadeIn(Color.black, 3f);
    }
    public void FadeIn(Color color,float fadeLength)
    {
        // A 1x1 texture filled with the colour gives a solid overlay, placed at the viewport
        // centre (0.5, 0.5).
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, color);
        texture.Apply();
        painFadeObj.layer = 14;
        painFadeObj.AddComponent<GUITexture>();
        painFadeObj.transform.position = new Vector3(0.5f, 0.5f, 1000);
        // The fade-in runs for 2 s. The coroutine zeroes the alpha before its first yield, so the
        // texture assigned next starts out transparent.
        StartCoroutine(DoFadeIn(2f, true));
        painFadeObj.GetComponent<GUITexture>().texture = texture;
    }
    IEnumerator DoFade(float fadeLength,bool destroyTexture)
    {
       
        Vector4 tempColorVec = GetComponent<GUITexture>().color;
        tempColorVec.w = 0;
            
        GetComponent<GUITexture>().color = tempColorVec;
        float time = 0;
        while(time <fadeLength)
        {
            time += Time.deltaTime;
            // Alpha falls from 1 to 0. With a 2 s fade, at 0.5 s InverseLerp(2, 0, 0.5) gives
            // 0.75.
            tempColorVec.w = Mathf.InverseLerp(fadeLength, 0, time);
            GetComponent<GUITexture>().color = tempColorVec;
            yield return 0;

        }
        // Destroy takes effect at the end of the frame, so the texture can still be reached and
        // destroyed on the next line.
        Destroy(gameObject);
        if(destroyTexture)
        {
            Destroy(GetComponent<GUITexture>().texture);
        }
    }
    IEnumerator DoFadeIn(float fadeLength, bool destroyTexture)
    {

        Vector4 tempColorVec = GetComponent<GUITexture>().color;
        tempColorVec.w = 0;

        GetComponent<GUITexture>().color = tempColorVec;
        float time = 0;
        while (time < fadeLength)
        {
            time += Time.deltaTime;
            tempColorVec.w = Mathf.InverseLerp(0, fadeLength, time);
            GetComponent<GUITexture>().color = tempColorVec;
            yield return 0;

        }
         // Once full alpha is reached, the same length is spent fading out, about 4 s in total.
         StartCoroutine(DoFade(fadeLength,true));
    }
}
