// The start: does Unity's part and no more. It registers the scenes, runs frames of 1/30 s,
// clicks what a player clicks and delivers the trigger a player causes, and prints what a
// player would see. Usage: dotnet run --project example [-- level], level 1 to 10, default 1.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main(string[] args)
    {
        int level = args.Length > 0 ? int.Parse(args[0]) : 1;
        Scenes.Register();
        StartGame();

        Say("Click level " + level + (level > PlayerPrefs.GetInt("NextLevel", 1) ? " (locked for this player: the start opens it to try it)" : ""));
        Scenes.made["LevelSelect"].GetComponent<mainmenu>().levelselect(level);
        Engine.Run(8.5f);
        Say("Scene " + Engine.scene + " loaded: gameplay, level " + level);

        GameObject brief = Scenes.made["BriefOkButton"];
        cutscenescript manager = Scenes.made["GameManager"].GetComponent<cutscenescript>();
        Say("Intro cutscene: " + Shown(manager));
        bool faded = false;
        while (!brief.activeSelf)
        {
            Engine.Frame();
            if (!faded && (faded = GameObject.Find("fadepain(Clone)")))
                Say("The screen fades");
        }
        Say("Intro over: " + Shown(manager));
        while (brief.activeSelf)
        {
            while (brief.activeSelf && !brief.GetComponent<Button>().interactable)
                Engine.Frame();
            Say("Brief: " + Scenes.made["BriefText"].GetComponent<Text>().text);
            Say("Click OK");
            brief.GetComponent<briefconvo>().Okpressing();
            Engine.Run(0.5f);
        }
        Say("Brief closed");
        Timer timer = Scenes.made["timer"].GetComponent<Timer>();
        if (timer.allowTimer)
        {
            Engine.Run(2);
            Say("Level timer: " + timer.timerText.text);
        }

        GameObject player = Scenes.made[level == 1 ? "Level1Spider" : "Spider1"];
        GameObject endPoint = Scenes.made["EndPoint"];
        Say("The player reaches the end point");
        player.transform.position = endPoint.transform.position;
        endPoint.SendMessage("OnTriggerEnter", Scenes.made[player.name + "Talk"].GetComponent<BoxCollider>());
        Engine.Frame();
        Say("Level complete panel " + (Scenes.made["LevelComplete"].activeSelf ? "shown" : "hidden") + ", game " + (Time.timeScale == 0 ? "paused" : "running"));

        Say("The game is started again: full speed, saved progress kept");
        Time.timeScale = 1;
        StartGame();
    }

    // A run of Unity: the first scene of the build, then Play to the level select.
    static void StartGame()
    {
        Engine.Load(0);
        Engine.Run(1);
        Say("Main menu: music " + OnOff("BGMIM") + ", sound effects " + OnOff("SFXIM") + ", high graphics " + OnOff("HGIM"));

        Say("Click Play");
        Scenes.made["Main"].GetComponent<main>().Play();
        Engine.Run(3.5f);
        Say("Loading screen " + (Scenes.made["loadingspiderhero"].activeSelf ? "shown" : "hidden"));
        Engine.Run(4);
        LevelSelect();
    }

    static void LevelSelect()
    {
        Say("Scene " + Engine.scene + " loaded: level select, levels open: "
            + string.Join(" ", Scenes.made["LevelSelect"].GetComponent<mainmenu>().Levels.Select((b, i) => b.interactable ? (i + 1).ToString() : "-")));
    }

    // the scene's objects that the cutscene manager holds and that are on
    static string Shown(cutscenescript manager)
    {
        return string.Join(", ", typeof(cutscenescript).GetFields().Select(f => f.GetValue(manager) as GameObject).Where(o => o && o.activeInHierarchy && Engine.objects.Contains(o)).Select(o => o.name));
    }

    static string OnOff(string image)
    {
        return Scenes.made[image].GetComponent<Image>().enabled ? "on" : "off";
    }

    static void Say(string line)
    {
        Console.WriteLine("> " + line);
    }
}
