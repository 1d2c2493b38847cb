// The host's part: Unity's build list of three scenes, each built in code as its scene file
// would be, with what its scripts use. Objects a scene only shows or hides are plain objects
// named after the field that holds them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes' objects in code and records each in made by name. Nothing here empties
/// made when a scene loads, so a name keeps pointing at the last object built under it, which can
/// belong to a scene the engine has since emptied; building that scene again replaces those
/// entries.
/// </summary>
static class Scenes
{
    // every object built, by name, shown or hidden
    internal static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

    /// <summary>
    /// Index 0, 1 and 2 follow the build order; the engine runs the builder for an index at the end
    /// of a frame, after it has emptied the previous scene.
    /// </summary>
    internal static void Register()
    {
        Engine.scenes[0] = MainMenu;
        Engine.scenes[1] = LevelSelect;
        Engine.scenes[2] = Gameplay;
    }

    /// <summary>
    /// A null parent leaves the object at the root, and a second object with the same name replaces
    /// the first in made.
    /// </summary>
    internal static GameObject Make(string name, bool active = true, GameObject parent = null, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        o.transform.parent = parent?.transform;
        made[name] = o;
        return o;
    }

    internal static T Add<T>(string name, bool active = true, GameObject parent = null) where T : Component, new()
    {
        return Make(name, active, parent).AddComponent<T>();
    }

    // the GameObject fields the scene left empty get plain objects, hidden but for those named
    internal static void Props(MonoBehaviour script, params string[] shown)
    {
        // Only fields that are still null get filled, so each builder calls this last: fields it
        // set itself, such as fadepain, keep their objects.
        foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(script) == null))
            f.SetValue(script, Make(f.Name, shown.Contains(f.Name)));
    }

    // the screen fade, a prefab that each level and menu clones
    static GameObject Fade()
    {
        // Prefab takes the object out of the engine's list so the original never runs, but
        // made["fadepain"] still holds it until the next builder makes its own fade.
        GameObject fade = Make("fadepain");
        fade.AddComponent<PainFade2>();
        return Engine.Prefab(fade);
    }

    static void MainMenu()
    {
        main menu = Add<main>("Main");
        menu.fadepain = Fade();
        menu.BGMIM = Add<Image>("BGMIM");
        menu.SFXIM = Add<Image>("SFXIM");
        menu.HGIM = Add<Image>("HGIM");
        Props(menu, "SoundMain", "MainSpider", "play", "rateus", "more", "privacy", "maincamera", "logo");
    }

    static void LevelSelect()
    {
        mainmenu select = Add<mainmenu>("LevelSelect");
        select.fadepain = Fade();
        // Ten buttons, Level1Button to Level10Button, all interactable by default; array index i
        // is level i + 1.
        select.Levels = Enumerable.Range(1, 10).Select(n => Add<Button>("Level" + n + "Button")).ToArray();
        select.rewardedpanel = Make("rewardedpanel");
        Add<Text>("rewardedtitle", true, select.rewardedpanel);
        Add<Text>("rewardedmessage", true, select.rewardedpanel);
        Props(select, "LvlSSound", "levelspic", "backbutton", "maincamera", "spidey");
    }

    static void Gameplay()
    {
        cutscenescript manager = Add<cutscenescript>("GameManager");
        manager.fadepain = Fade();
        manager.Level = Make("Level");
        for (int n = 1; n <= 10; n++)
            Make("StartPoint" + n, true, Make("Level" + n, true, manager.Level)).transform.position = new Vector3(100 * n, 0, 0);
        manager.DirLight = Add<Light>("DirLight").gameObject;
        manager.minimap = Add<bl_MiniMap>("minimap").gameObject;
        manager.Level1Char2 = Add<bl_MiniMapItem>("Level1Char2", false).gameObject;
        manager.Level1Char3 = Add<bl_MiniMapItem>("Level1Char3", false).gameObject;
        foreach (FieldInfo f in typeof(cutscenescript).GetFields().Where(f => f.Name.StartsWith("conversation")))
        {
            // The name "conversation" is level 1; any other name is read past its first 12
            // letters, so conversation4 gives 4 and level 5.
            int level = f.Name == "conversation" ? 1 : int.Parse(f.Name.Substring(12)) + 1;
            f.SetValue(manager, new[] { "Level " + level + ": your target is marked on the map.", "Press OK when you are ready." });
        }

        LUnsuccesfulScript end = Add<LUnsuccesfulScript>("LevelEnd");
        end.LevelCompletePanel = Make("LevelComplete", false, end.gameObject);
        end.LevelFailPanel = Make("LevelFailed", false, end.gameObject);

        Timer timer = Add<Timer>("timer");
        timer.timerText = timer.gameObject.AddComponent<Text>();
        timer.UnSuccessful = end.gameObject;

        briefconvo brief = Add<briefconvo>("BriefOkButton", false);
        brief.gameObject.AddComponent<Button>();
        brief.gameObject.AddComponent<Image>();
        brief.Brieftextbar = Make("Brieftextbar", false);
        // BriefText sits under the hidden Brieftextbar, so it stays inactive in the hierarchy
        // until the bar is shown.
        brief.textobj = Add<Text>("BriefText", true, brief.Brieftextbar).gameObject;
        brief.textobj.AddComponent<WriteMyText>().OkBtn = brief.gameObject;
        brief.timer = timer.gameObject;
        manager.BriefOkButton = brief.gameObject;
        manager.Brieftextbar = brief.Brieftextbar;

        vHUDController hud = Add<vHUDController>("HUD");
        hud.damageImage = Add<Image>("damageImage", true, hud.gameObject);
        hud.damageImage.enabled = false;
        Slider health = Add<Slider>("PlayerHealth");
        Button special = Add<Button>("SpecialAttackButton");
        // Both heroes share one health slider, one special attack button and one LevelEnd object;
        // the example moves Level1Spider on level 1 and Spider1 on the others.
        manager.maincharacter = Player("Spider1", health, special, end);
        manager.Level1maincharacter = Player("Level1Spider", health, special, end);

        Add<endscript>("EndPoint").Levelsuccess = end.gameObject;
        Props(manager, "SoundG");
    }

    // the hero: health, punching hands, kicking leg and the "talk" trigger that zones answer to
    static GameObject Player(string name, Slider health, Button special, LUnsuccesfulScript end)
    {
        GameObject player = Make(name, false, null, "MainChar");
        player.AddComponent<Animator>();
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<MainCharMovement>();
        playerhealth ph = player.AddComponent<playerhealth>();
        ph.Health = health;
        ph.Unsuccessful = end.gameObject;
        ph.SpecialAButton = special;
        ph.PHands = new[] { Limb(name + "LeftHand", player), Limb(name + "RightHand", player) };
        ph.Pleg = Limb(name + "Leg", player);
        // The Talk child is tagged talk and carries the BoxCollider that the example hands to
        // EndPoint's OnTriggerEnter.
        Make(name + "Talk", true, player, "talk").AddComponent<BoxCollider>();
        return player;
    }

    static GameObject Limb(string name, GameObject player)
    {
        GameObject limb = Make(name, true, player);
        // Each limb's collider starts disabled.
        limb.AddComponent<CapsuleCollider>().enabled = false;
        limb.AddComponent<playerpunch>();
        return limb;
    }
}
