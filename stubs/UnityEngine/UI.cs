// Stand-in for Unity (the host engine), not Unity's code: its UI, navigation and event
// components, with the members the game's scripts use. The host clicks a button by calling
// the public method the scene wires to it.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.AI
{
    // moves its object straight at its destination, speed per second, until (a centimetre) within stoppingDistance
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        internal Vector3? destination;
        internal bool stopped;

        public void SetDestination(Vector3 target)
        {
            destination = target;
        }

        public void Stop()
        {
            stopped = true;
        }

        public void Resume()
        {
            stopped = false;
        }

        void Update()
        {
            if (destination == null || stopped)
                return;
            float left = Vector3.Distance(transform.position, destination.Value) - stoppingDistance;
            if (left > 0)
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, Math.Min(speed * Time.deltaTime, left + 0.01f));
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        // the host adds them, as the scene file's event list does
        internal List<Action> listeners = new List<Action>();

        public void Invoke()
        {
            foreach (Action listener in listeners)
                listener();
        }
    }
}

namespace UnityEngine.SceneManagement
{
}
