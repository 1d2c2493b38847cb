using UnityEngine;

/// <summary>
/// Empty component; movingcar has no body.
/// </summary>
public class manmovement : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void movingcar()
    {
        
    }
}
