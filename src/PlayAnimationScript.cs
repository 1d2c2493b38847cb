/*
 * Cross-fades each Animator layer into a named state, using the array index as the layer number.
 */
using UnityEngine;

public class PlayAnimationScript : MonoBehaviour 
{
    //===========================================================//
    public Animator animator;
    public string[] stateNames;

    //===========================================================//
    void Start() 
    {
        // An Animator on this object replaces any Animator assigned in the Inspector.
        if(GetComponent<Animator>())
            animator = GetComponent<Animator>();

        if(animator)
        {
            PlayAnims();

        }
    }
    public void PlayAnims()
    {
        for(int i = 0; i < stateNames.Length; i ++)
        {
            // An empty entry sends its layer to a state called Null. Each fade lasts 0.1 of
            // normalized time.
            if(stateNames[i] == string.Empty)
                animator.CrossFade("Null", 0.1f, i);
            else
                animator.CrossFade(stateNames[i], 0.1f, i);
        }
    }

    public void PlayAnims(string[] stateAnims)
    {
        for(int i = 0; i < stateAnims.Length; i ++)
        {
            if(stateAnims[i] == string.Empty)
                animator.CrossFade("Null", 0.1f, i);
            else
                animator.CrossFade(stateAnims[i], 0.1f, i);
        }
    }
}
