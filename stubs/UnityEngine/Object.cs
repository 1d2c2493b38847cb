// Stand-in for Unity (the host engine), not Unity's code: objects, components, behaviours,
// coroutines and the transform hierarchy, with the members the game's scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // false once destroyed, as in Unity
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>
        /// Only a GameObject can be cloned here. Unity's Instantiate also takes a component and
        /// returns the clone's matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject clone = Engine.Clone(original as GameObject, null);
            clone.name += "(Clone)";
            return clone as T;
        }

        /// <summary>
        /// The rotation is ignored here, unlike Unity, which gives the clone that rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Instantiate(original);
            (clone as GameObject).transform.position = position;
            return clone;
        }

        // takes effect at the end of the frame
        public static void Destroy(Object obj)
        {
            Engine.destroying.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal bool activeSelf = true;
        internal List<Component> components = new List<Component>();

        // joins the current scene
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // deactivating stops the coroutines of its behaviours and its children's
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
                foreach (MonoBehaviour m in GetComponentsInChildren<MonoBehaviour>())
                    m.routines.Clear();
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Awake runs on the next engine frame here. Unity calls it during AddComponent when the
        /// object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>
        /// Components on inactive children are included, unlike Unity's default, which skips them.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        // calls the method on each of its behaviours, as a coroutine where it returns IEnumerator
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
                if (Engine.Call(m, methodName, value) is IEnumerator routine)
                    m.StartCoroutine(routine);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(string type)
        {
            return gameObject.components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() != null)
                    return t.GetComponent<T>();
            return default;
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        internal virtual Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;

        internal override Component Copy(GameObject owner)
        {
            Behaviour copy = (Behaviour)base.Copy(owner);
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> routines = new List<Coroutine>();

        // runs at once to the first yield, then on with the frames
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Starts even on an inactive object here. Unity refuses to start a coroutine there and
            // logs an error.
            Coroutine c = new Coroutine { routine = routine };
            routines.Add(c);
            if (!c.Step())
                routines.Remove(c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Call(this, methodName));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void Resume()
        {
            foreach (Coroutine c in routines.ToArray())
                if (routines.Contains(c) && c.frame < Engine.frameCount && (c.inner == null || c.inner.done) && (c.wait -= Time.deltaTime) <= 0 && !c.Step())
                    routines.Remove(c);
        }

        internal override Component Copy(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy(owner);
            copy.routines = new List<Coroutine>();
            return copy;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float wait;
        internal int frame;
        internal Coroutine inner;
        internal bool done;

        // WaitForSeconds waits scaled time, a started coroutine till it ends, any other yield one frame
        internal bool Step()
        {
            if (done = !routine.MoveNext())
                return false;
            wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            inner = routine.Current as Coroutine;
            frame = Engine.frameCount;
            return true;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        internal Vector3? look;

        // set by the host as the scene file would; keeps the local position
        internal Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // world position: a child moves with its parent
        public Vector3 position
        {
            // Parent rotation and scale are ignored: the world position is the parent's plus the
            // local offset. Unity rotates and scales that offset.
            get { return parent == null ? localPosition : Vector3.Add(parent.position, localPosition); }
            set { localPosition = parent == null ? value : Vector3.Add(value, parent.position * -1); }
        }

        // turned by LookAt, else as its parent
        public Vector3 forward
        {
            get { return look ?? (parent == null ? new Vector3(0, 0, 1) : parent.forward); }
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 way = Vector3.Add(worldPosition, position * -1);
            float length = Vector3.Distance(worldPosition, position);
            if (length > 0)
                look = way * (1 / length);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform FindChild(string n)
        {
            // Only direct children match, by exact name. Unity's FindChild also accepts a path
            // with slashes.
            return children.FirstOrDefault(t => t.name == n);
        }
    }
}
