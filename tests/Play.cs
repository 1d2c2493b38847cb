using System;
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine anew and plays as the start does: scenes built, frames run,
// buttons clicked by their public method, triggers delivered as Unity's physics would.
public abstract class Play
{
    protected Play()
    {
        // Engine and scene registry are reset so each test starts from nothing, whatever the test
        // before it left.
        Engine.Reset();
        Scenes.made.Clear();
        Scenes.Register();
    }

    /// <summary>
    /// Objects are looked up by name among those this test's scenes made.
    /// </summary>
    protected static GameObject Get(string name) => Scenes.made[name];
    protected static T Get<T>(string name) => Scenes.made[name].GetComponent<T>();

    protected static void Load(int scene)
    {
        Engine.Load(scene);
        Engine.Frame();
    }

    // the gameplay scene of that level, its intro played and its brief OK'd through
    protected static cutscenescript Level(int n, bool brief = true)
    {
        PlayerPrefs.SetInt("levelNo", n);
        Load(2);
        briefconvo ok = Get<briefconvo>("BriefOkButton");
        // The brief's OK button shows only once the intro has played.
        while (!ok.gameObject.activeSelf)
            Engine.Frame();
        // OK is pressed every two seconds until the brief closes, one press per brief line.
        while (brief && ok.gameObject.activeSelf)
        {
            Engine.Run(2);
            ok.Okpressing();
            Engine.Frame();
        }
        return Get<cutscenescript>("GameManager");
    }

    // Unity's physics: the zone's scripts are told that the other's collider entered it
    protected static void Touch(GameObject zone, GameObject other, string message = "OnTriggerEnter")
    {
        // SendMessage reaches every script on the zone that has the named method.
        zone.SendMessage(message, other.GetComponent<Collider>());
    }

    protected static string Printed(Action act)
    {
        // Console output is process-wide, which is why the tests never run in parallel.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        // The console is restored even when the action throws.
        try { act(); } finally { Console.SetOut(console); }
        return printed.ToString();
    }

    protected static GameObject Thing(string name, string tag = "Untagged", Vector3 at = default)
    {
        GameObject o = Scenes.Make(name, true, null, tag);
        o.transform.position = at;
        o.AddComponent<BoxCollider>();
        o.AddComponent<MeshRenderer>();
        o.AddComponent<Animator>();
        o.AddComponent<AudioSource>();
        o.AddComponent<Rigidbody>();
        o.AddComponent<bl_MiniMapItem>();
        return o;
    }

    protected static NavMeshAgent Agent(GameObject o, float stoppingDistance)
    {
        NavMeshAgent nav = o.AddComponent<NavMeshAgent>();
        nav.stoppingDistance = stoppingDistance;
        return nav;
    }

    protected static GameObject Bullet(string name)
    {
        GameObject bullet = Scenes.Make(name, false, null, "bullet");
        bullet.AddComponent<Rigidbody>();
        // The bullet is made inactive, so only its copies ever appear in a scene.
        return Engine.Prefab(bullet);
    }
}
