using System;
using UnityEngine;
using UnityEngine.Events;

public class TriggerEvents : MonoBehaviour
{
    [Serializable]
    public class CustomEvents : UnityEvent
    {
    }
    [SerializeField]
    public CustomEvents triggerEnterEvents;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {

        // Only colliders tagged Ammocar fire the events wired in the inspector.
        if (col.gameObject.CompareTag("Ammocar"))
        {
            triggerEnterEvents.Invoke();
        }
    }

}
