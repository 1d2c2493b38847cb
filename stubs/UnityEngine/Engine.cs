// Stand-in for Unity (the host engine), not Unity's code: the host's part of it.
// It holds the scene, runs frames (Awake, Start, Update, coroutines, deferred Destroy, scene loads)
// and is what example/ and tests/ drive: register scene builders, load a scene, run frames, reset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const float frame = 1 / 30f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroying = new List<Object>();
        internal static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int scene = -1, loading = -1, frameCount;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Empties the engine between runs: scene, scene builders, prefs, time and input.
        internal static void Reset()
        {
            Empty();
            destroying.Clear();
            scenes.Clear();
            scene = loading = -1;
            frameCount = 0;
            Time.timeScale = 1;
            Time.deltaTime = frame;
            PlayerPrefs.prefs.Clear();
            Input.axes.Clear();
        }

        // The host starts a scene at once, as Unity does with the first scene of the build.
        internal static void Load(int index)
        {
            loading = index;
            EndFrame();
        }

        // Runs the frames of that many seconds of real time.
        internal static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frame); i++)
                Frame();
        }

        internal static void Frame()
        {
            frameCount++;
            Time.deltaTime = frame * Time.timeScale;
            foreach (Behaviour b in Live())
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            foreach (Behaviour b in Live())
                if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (Behaviour b in Live())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, "Update");
            foreach (MonoBehaviour m in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray())
                m.Resume();
            EndFrame();
        }

        static Behaviour[] Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Behaviour>().ToArray();
        }

        static void EndFrame()
        {
            foreach (Object o in destroying.ToArray())
                Remove(o);
            destroying.Clear();
            if (loading < 0)
                return;
            Empty();
            scene = loading;
            loading = -1;
            scenes[scene]();
        }

        static void Empty()
        {
            foreach (GameObject o in objects)
                o.destroyed = true;
            objects.Clear();
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is Component c)
                c.gameObject.components.Remove(c);
            if (o is GameObject g)
            {
                objects.Remove(g);
                g.transform.parent = null;
                foreach (Transform t in g.transform.children.ToArray())
                    Remove(t.gameObject);
            }
        }

        // A prefab: kept out of the scene, so it never runs; its clones do.
        internal static GameObject Prefab(GameObject original)
        {
            foreach (Transform t in original.GetComponentsInChildren<Transform>())
                objects.Remove(t.gameObject);
            return original;
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            clone.transform.parent = parent;
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.look = original.transform.look;
            foreach (Component c in original.components)
                if (!(c is Transform))
                    clone.components.Add(c.Copy(clone));
            foreach (Transform t in original.transform.children)
                Clone(t.gameObject, clone.transform);
            return clone;
        }

        // Calls a script's method by name, private too, as Unity's messages do; null when it has none.
        internal static object Call(object target, string name, params object[] args)
        {
            (Type, string) key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
