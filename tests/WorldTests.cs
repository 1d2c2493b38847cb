/*
 * Builds gameplay pieces by hand, mostly on top of a level already loaded with its brief done:
 * trigger zones, a conversation button, patrol agents and a hero. Play's Thing gives each piece a
 * collider, renderer, animator, audio source, rigidbody and minimap item. Touch delivers trigger
 * messages carrying the other object's collider, and Engine.Run or Frame advances time. Talk
 * builds the conversation UI that two tests share, and Say waits for one line and checks it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Play
{
    // the conversation's OK button and text, the controls shown
    static NextConvo Talk()
    {
        // The button starts hidden, so whatever runs the conversation has to show it. The text's
        // WriteMyText is pointed at this button, and Say expects it to be interactable once a line
        // is fully shown.
        NextConvo ok = Scenes.Add<NextConvo>("OkButton", false);
        ok.gameObject.AddComponent<Button>();
        ok.gameObject.AddComponent<Image>();
        Scenes.Add<Image>("Spinner", true, ok.gameObject);
        ok.textobj = Scenes.Add<Text>("ConvoText").gameObject;
        ok.textobj.AddComponent<WriteMyText>().OkBtn = ok.gameObject;
        ok.LeftAn = Scenes.Add<Image>("LeftAn");
        ok.LeftAnBg = Scenes.Add<Image>("LeftAnBg");
        ok.Levelsuccess = Get("LevelEnd");
        ok.timer = Get("timer");
        ok.Convo = new[] { "Who sent you?", "The boss.", "Then take me to him." };
        Scenes.Props(ok, "Healthbar", "JumpB", "CrouchB", "SprintB", "punchB", "pause", "power", "specialattackB", "MiniMap", "Lvl5box");
        // The minimap gets a Canvas because the talk test reads Canvas.enabled to see it hidden.
        // Lvl5box gets a minimap item whose icon the level 5 test expects to be gone.
        ok.MiniMap.AddComponent<Canvas>();
        ok.Lvl5box.AddComponent<bl_MiniMapItem>();
        ok.lvl5Mayor.AddComponent<Animator>();
        return ok;
    }

    static void Say(MonoBehaviour ok, string line)
    {
        // 1.5 s is the wait a line needs to appear in full, the same wait the brief test uses.
        Engine.Run(1.5f);
        Assert.Equal(line, Get<Text>("ConvoText").text);
        Assert.True(ok.GetComponent<Button>().interactable);
    }

    [Fact]
    public void ATalkZoneHidesTheControlsAndItsConversationWinsTheLevel()
    {
        Level(2);
        NextConvo ok = Talk();
        gansgtertalk zone = Scenes.Add<gansgtertalk>("TalkZone");
        zone.gameObject.AddComponent<BoxCollider>();
        zone.gameObject.AddComponent<MeshRenderer>();
        zone.gameObject.AddComponent<Halo>();
        zone.Boss = Thing("Boss");
        zone.MainChar = Get("Spider1");
        zone.OkButton = ok.gameObject;
        zone.Conversation6 = ok.Convo;
        zone.LeftAn = ok.LeftAn;
        zone.LeftAnBg = ok.LeftAnBg;
        zone.Mmap = ok.MiniMap;
        zone.timer = ok.timer;
        zone.Healthbar = ok.Healthbar;
        Scenes.Props(zone);
        Engine.Frame();
        // The hero's talk collider entering the zone should hide the health bar, timer, analog and
        // minimap. It should also switch off the zone's collider and halo, show the button and set
        // the boss's InfTalk flag.
        Touch(zone.gameObject, Get("Spider1Talk"));
        Assert.False(ok.Healthbar.activeSelf || ok.timer.activeSelf || ok.LeftAn.enabled || ok.MiniMap.GetComponent<Canvas>().enabled);
        Assert.False(zone.GetComponent<BoxCollider>().enabled || zone.GetComponent<Halo>().enabled);
        Assert.True(ok.gameObject.activeSelf && zone.Boss.GetComponent<Animator>().GetBool("InfTalk"));
        Say(ok, "Who sent you?");
        ok.Okpressing();
        Say(ok, "The boss.");
        ok.Okpressing();
        Say(ok, "Then take me to him.");
        // Only the OK on the last line wins the level, and that OK also hides the button.
        Assert.False(Get("LevelComplete").activeSelf);
        ok.Okpressing();
        Assert.True(Get("LevelComplete").activeSelf);
        Assert.False(ok.gameObject.activeSelf);
    }

    [Fact]
    public void AConversationCanGiveTheControlsBackAndNextconvo2TypesItsLines()
    {
        Level(5);
        NextConvo ok = Talk();
        // With sceneNo 3 the conversation ends by handing the controls back instead of winning.
        // The analog is switched off first so its return can be seen.
        ok.sceneNo = 3;
        ok.LeftAn.enabled = false;
        ok.gameObject.SetActive(true);
        // Four presses cover three lines. The first shows line one, the next two come without
        // waiting for the typing, and the fourth, a second later, ends the talk.
        ok.Okpressing();
        Say(ok, "Who sent you?");
        ok.Okpressing();
        ok.Okpressing();
        Engine.Run(1);
        ok.Okpressing();
        Assert.True(ok.Healthbar.activeSelf && ok.timer.activeSelf && ok.power.activeSelf && ok.Level5object2.activeSelf && ok.LeftAn.enabled);
        Assert.False(ok.Lvl5box.activeSelf || ok.gameObject.activeSelf);
        Engine.Frame();
        // A Unity object compares false once destroyed or missing, so the icon must be gone a
        // frame after the box hides.
        Assert.False(ok.Lvl5box.GetComponent<bl_MiniMapItem>().icon);

        // Runs twice, the second time in a freshly loaded level 5 with a new Talk. Each pass
        // expects the same lines from a new nextconvo2.
        for (int replay = 0; replay < 2; replay++)
        {
            nextconvo2 next = Scenes.Add<nextconvo2>("Ok2");
            next.gameObject.AddComponent<Button>();
            next.textobj = ok.textobj;
            next.textobj.GetComponent<WriteMyText>().OkBtn = next.gameObject;
            next.Convo = ok.Convo;
            foreach (string line in ok.Convo)
            {
                // Each press disables the button at once, and Say then waits for the line and for
                // the button to come back.
                next.OkPressed2();
                Assert.False(next.GetComponent<Button>().interactable);
                Say(next, line);
            }
            // A press after the last line leaves that line on screen.
            next.OkPressed2();
            Engine.Run(1);
            Assert.Equal("Then take me to him.", Get<Text>("ConvoText").text);
            if (replay == 0)
            {
                Level(5);
                ok = Talk();
            }
        }
    }

    [Fact]
    public void TheBagTheBombAndTheMayorOpenTheLevelsEnds()
    {
        Level(7);
        GameObject talk = Get("Spider1Talk"), hero = Get("Spider1");
        // The bag reacts to the talk collider: it hides along with its icon and shows the bag on
        // the hero and the end point.
        moneycollect bag = Thing("Bag").AddComponent<moneycollect>();
        Scenes.Props(bag);
        Engine.Frame();
        Touch(bag.gameObject, talk);
        Engine.Frame();
        Assert.False(bag.gameObject.activeSelf || bag.GetComponent<bl_MiniMapItem>().icon);
        Assert.True(bag.Baginspider.activeSelf && bag.Endpoint.activeSelf);

        plantingscript plant = Thing("PlantPoint").AddComponent<plantingscript>();
        plant.MainChar = hero;
        Scenes.Props(plant);
        // Here the hero itself touches the plant point. The plant animation starts and the zone
        // hides. About 3 s later the bomb and the end point appear and the zone goes inactive.
        Touch(plant.gameObject, hero);
        Assert.True(hero.GetComponent<Animator>().GetBool("plant"));
        Assert.False(plant.GetComponent<BoxCollider>().enabled || plant.GetComponent<MeshRenderer>().enabled);
        Engine.Run(3.1f);
        Assert.True(plant.bomb.activeSelf && plant.Lvl8EndPoint.activeSelf);
        Assert.False(plant.gameObject.activeSelf);

        bombopening bomb = Thing("Bomb").AddComponent<bombopening>();
        bomb.Mainplayer = hero;
        Scenes.Props(bomb, "Healthbar", "JumpB", "CrouchB", "SprintB", "punchB", "power", "pause", "specialmoveB");
        // Searching the bomb takes the controls away. 3.6 s later the bomb is in hand, the final
        // point shows, and the controls and animation are back to normal.
        Touch(bomb.gameObject, talk);
        Assert.True(hero.GetComponent<Animator>().GetBool("searching"));
        Assert.False(bomb.Healthbar.activeSelf || bomb.punchB.activeSelf);
        Engine.Run(3.6f);
        Assert.True(bomb.bombinhand.activeSelf && bomb.finalpoint.activeSelf && bomb.Healthbar.activeSelf && bomb.punchB.activeSelf);
        Assert.False(bomb.gameObject.activeSelf || hero.GetComponent<Animator>().GetBool("searching"));

        lvl9endscript end = Thing("MayorEnd").AddComponent<lvl9endscript>();
        end.Levelsuccess = Get("LevelEnd");
        // Only an object tagged Mayor completes the level here; the hero's collider does not.
        Touch(end.gameObject, talk);
        Assert.False(Get("LevelComplete").activeSelf);
        Touch(end.gameObject, Thing("Mayor", "Mayor"));
        Assert.True(Get("LevelComplete").activeSelf);
    }

    [Fact]
    public void ParkingTheCarForFourSecondsEndsTheLevel()
    {
        // No level is loaded and only levelNo 6 is set, so success is expected to store NextLevel
        // 7.
        PlayerPrefs.SetInt("levelNo", 6);
        parkingscript park = Thing("ParkingSpot").AddComponent<parkingscript>();
        park.car = Thing("Car", "Vehicle");
        Scenes.Props(park, "accelarate", "reverse", "steerleft", "steerright");
        GameObject walker = Thing("Walker");
        for (int i = 0; i < 150; i++)
        {
            Touch(park.gameObject, walker, "OnTriggerStay");
            Engine.Frame();
        }
        Assert.False(park.im.activeSelf);
        // The Vehicle-tagged car stays in the spot until im shows, with 120 frames as the cap. The
        // car then turns kinematic, the driving buttons and the spot's renderer hide, and the game
        // pauses.
        for (int i = 0; i < 120 && !park.im.activeSelf; i++)
        {
            Touch(park.gameObject, park.car, "OnTriggerStay");
            Engine.Frame();
        }
        Assert.True(park.car.GetComponent<Rigidbody>().isKinematic && park.im.activeSelf);
        Assert.False(park.accelarate.activeSelf || park.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(7, PlayerPrefs.GetInt("NextLevel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheAmmoCarVehiclesAndLevelEightsTriggers()
    {
        Level(8);
        GameObject hero = Get("Spider1");
        TriggerEvents ammo = Thing("AmmoTrigger").AddComponent<TriggerEvents>();
        ammo.triggerEnterEvents = new TriggerEvents.CustomEvents();
        int invoked = 0;
        ammo.triggerEnterEvents.listeners.Add(() => invoked++);
        // The hero is ignored, and only the Ammocar tag fires the enter listeners, once.
        Touch(ammo.gameObject, hero);
        Touch(ammo.gameObject, Thing("AmmoCar", "Ammocar"));
        Assert.Equal(1, invoked);

        GameObject gangster = Thing("Gangster");
        gangster.AddComponent<gangcollide>();
        // Only the Vehicle-tagged truck destroys the gangster. The two bool checks around Frame
        // show that the destroy takes effect at the end of the frame.
        Touch(gangster, hero);
        Touch(gangster, Thing("Truck", "Vehicle"));
        Assert.True(gangster);
        Engine.Frame();
        Assert.False(gangster);

        inftalk informant = Thing("InformantZone").AddComponent<inftalk>();
        informant.Informant = Thing("Informant", "Untagged", new Vector3(800, 0, 10));
        informant.LeftAnalog = Scenes.Add<Image>("LeftAnalog");
        informant.LeftAnalogBg = informant.LeftAnalog;
        informant.Infor = informant.Informant.transform;
        informant.Lvl3mainC = hero.transform;
        Lvl8gangstertalk boss = Thing("BossZone").AddComponent<Lvl8gangstertalk>();
        boss.Boss = Thing("Boss");
        boss.MainChar = hero;
        boss.LeftAnalog = boss.LeftAnalogBg = informant.LeftAnalog;
        // Touched by the hero, both zones start their talk animations, switch off the analog and
        // disable their own collider or renderer.
        Engine.Frame();
        Touch(informant.gameObject, hero);
        Touch(boss.gameObject, hero);
        Engine.Frame();
        Assert.True(informant.Informant.GetComponent<Animator>().GetBool("InfTalk") && boss.Boss.GetComponent<Animator>().GetBool("BossTalk"));
        Assert.False(informant.LeftAnalog.enabled || informant.GetComponent<BoxCollider>().enabled || boss.GetComponent<MeshRenderer>().enabled);

        Lvl8caught caught = Thing("Caught").AddComponent<Lvl8caught>();
        caught.MainChar = hero;
        caught.Unsuccessful = Get("LevelFailed");
        // Being caught hides the hero at once and shows the failure panel between 2.9 s and 3.1 s
        // later.
        Touch(caught.gameObject, hero);
        Assert.False(hero.activeSelf);
        Engine.Run(2.9f);
        Assert.False(Get("LevelFailed").activeSelf);
        Engine.Run(0.2f);
        Assert.True(Get("LevelFailed").activeSelf);
    }

    [Fact]
    public void WalkersAndCarsPatrolTheHeroWalksToTheCarAndAnimationsFollow()
    {
        GameObject[] points = { Thing("A", "Untagged", new Vector3(10, 0, 0)), Thing("B", "Untagged", new Vector3(10, 0, 10)) };
        GameObject walker = Thing("Walker");
        // At 20 units per second, 1.9 s covers 38 units, more than the 20 from the origin past A
        // to B, so both are found at B. One more second covers the 10 units back to A for the
        // walker.
        Agent(walker, 0).speed = 20;
        walker.AddComponent<navscript>().vari = points;
        GameObject car = Thing("CivilCar");
        Agent(car, 0).speed = 20;
        car.AddComponent<navcarscript>().vari = points;
        Engine.Run(1.9f);
        Assert.Equal(points[1].transform.position, walker.transform.position);
        Assert.Equal(points[1].transform.position, car.transform.position);
        Engine.Run(1);
        Assert.Equal(points[0].transform.position, walker.transform.position);

        // The hero starts 10 units behind the origin with a stopping distance of 1. After 6 s it
        // should have reached the car, which turns kinematic, and stand 1 unit from A to one
        // decimal place.
        GameObject hero = Thing("Hero", "Untagged", new Vector3(0, 0, -10));
        Agent(hero, 1);
        hero.AddComponent<maincharscript>().car = car;
        GameObject follower = Thing("Follower");
        Agent(follower, 0);
        // The follower targets the hero and, with no stopping distance, ends on its exact
        // position.
        follower.AddComponent<movingscript>().destcube = hero;
        hero.AddComponent<MainCharMovement>();
        // A vertical input of 0.5 should drive the walk parameter to 0.5, and an empty state name
        // should show up as Null.
        Input.axes["vertical"] = 0.5f;
        PlayAnimationScript layers = hero.AddComponent<PlayAnimationScript>();
        layers.stateNames = new[] { "Idle", "" };
        Engine.Run(6);
        Assert.True(car.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1, Vector3.Distance(hero.transform.position, points[0].transform.position), 1);
        Assert.Equal(hero.transform.position, follower.transform.position);
        Assert.Equal(0.5f, hero.GetComponent<Animator>().parameters["walk"]);
        Assert.Equal(new[] { "Idle", "Null" }, hero.GetComponent<Animator>().states.Values);
    }
}
