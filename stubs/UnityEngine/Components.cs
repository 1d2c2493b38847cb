// Stand-in for Unity (the host engine), not Unity's code: the built-in components the game's
// scripts use. Nothing is drawn, played or simulated: each keeps what was asked of it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    // nothing is drawn, so its pixels are not kept
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }

        public void SetPixel(int x, int y, Color color)
        {
        }

        public void Apply()
        {
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color;
    }

    // keeps its parameters and the state last played on each layer
    public class Animator : Behaviour
    {
        internal Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal Dictionary<int, string> states = new Dictionary<int, string>();

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out object value) && (bool)value;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public void Play(string stateName)
        {
            states[0] = stateName;
        }

        public void CrossFade(string stateName, float transitionDuration, int layer)
        {
            states[layer] = stateName;
        }
    }

    public class AudioClip : Object
    {
    }

    // keeps the clip last played; a disabled source plays nothing
    public class AudioSource : Behaviour
    {
        internal AudioClip played;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (enabled)
                played = clip;
        }

        public void Stop()
        {
        }
    }

    // keeps the force added
    public class Rigidbody : Component
    {
        public bool isKinematic;
        internal Vector3 force;

        public void AddForce(Vector3 force)
        {
            this.force = Vector3.Add(this.force, force);
        }
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public class MeshRenderer : Behaviour
    {
    }

    public class Light : Behaviour
    {
        public float shadowStrength = 1;
    }

    public class Canvas : Behaviour
    {
    }

    public class Halo : Behaviour
    {
    }
}
