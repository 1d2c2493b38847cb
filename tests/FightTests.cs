/*
 * Fight tests on levels loaded through Play. Each test builds its enemies by hand beside the hero
 * Spider1 and wires them to GameManager and LevelEnd. Hits are made with Touch, and time passes as
 * engine frames of 1/30 s. Timings are checked by bracketing: a state is asserted just before and
 * just after the expected moment. Results are read from animator parameters, health bars,
 * killCount and the LevelComplete and LevelFailed panels.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class FightTests : Play
{
    /// <summary>
    /// Builds an officer named name at at. The body carries policehealth, and a child named name
    /// plus "Sight" carries the Policescript that targets Spider1 and fires Bullet clones.
    /// </summary>
    static policehealth Police(string name, Vector3 at)
    {
        GameObject p = Thing(name, "En1", at);
        p.AddComponent<CapsuleCollider>();
        Agent(p, 5);
        policehealth health = p.AddComponent<policehealth>();
        health.PoliceHealthIm = p.AddComponent<Image>();
        health.CutsceneManager = Get("GameManager");
        health.SuccesfulImage = Get("LevelEnd");
        Policescript sight = Scenes.Add<Policescript>(name + "Sight", true, p);
        sight.gameObject.AddComponent<AudioSource>();
        sight.Police = p;
        sight.Lvl3MainChar = Get("Spider1").transform;
        sight.Target = Get("Spider1");
        sight.bullet = Bullet(name + "Bullet");
        sight.PBStartPoint = p;
        sight.shootsound = new AudioClip();
        sight.speed1 = 500;
        health.CaughtObject = sight.gameObject;
        Scenes.Props(health);
        // The engine calls Awake and Start only inside frames, so this frame is needed before the
        // first hit can meet started scripts.
        Engine.Frame();
        return health;
    }

    static EnemHealth Gangster()
    {
        // At 1.05 times the hero's position, the gangster stands just beyond the hero on the line
        // from the origin.
        GameObject g = Thing("Gangster", "En", Get("Spider1").transform.position * 1.05f);
        g.AddComponent<CapsuleCollider>();
        Agent(g, 2);
        // With no waypoints, its splineMove does nothing even if started.
        g.AddComponent<SWS.splineMove>().waypoints = new Transform[0];
        EnemHealth health = g.AddComponent<EnemHealth>();
        health.EnemyHealthIm = g.AddComponent<Image>();
        health.CutsceneManager = Get("GameManager");
        health.SuccesfulImage = Get("LevelEnd");
        enemyfollow sight = Scenes.Add<enemyfollow>("GangsterSight", true, g);
        sight.Gangster = g;
        sight.Target = Get("Spider1");
        sight.UnSuccesfullImage = Get("LevelEnd");
        health.CaughtObject = sight.gameObject;
        Engine.Frame();
        return health;
    }

    static void Punch(GameObject enemy, int times = 1)
    {
        // Each touch of the hero's first hand with the enemy counts as one hit.
        for (int i = 0; i < times; i++)
            Touch(Get<playerhealth>("Spider1").PHands[0], enemy);
    }

    [Fact]
    public void PunchAndHurricaneKickHitWhileTheirCollidersAreOn()
    {
        Level(2);
        playerhealth hero = Get<playerhealth>("Spider1");
        policehealth police = Police("Police", new Vector3(200, 0, 3));
        // punching sets KickT and turns on every hand collider. Those colliders are off again
        // within 2.1 s.
        hero.punching();
        Assert.True(hero.GetComponent<Animator>().GetBool("KickT"));
        Assert.True(hero.PHands.All(h => h.GetComponent<CapsuleCollider>().enabled));
        Punch(police.gameObject);
        // One punch leaves four fifths of the bar, so five punches empty it, which the death tests
        // below rely on.
        Assert.Equal(0.8f, police.PoliceHealthIm.fillAmount);
        Assert.True(police.GetComponent<Animator>().GetBool("HitToBody"));
        Engine.Run(2.1f);
        Assert.False(hero.PHands.Any(h => h.GetComponent<CapsuleCollider>().enabled));

        hero.HurricaneKick();
        Assert.True(hero.Pleg.GetComponent<CapsuleCollider>().enabled);
        Assert.False(hero.SpecialAButton.interactable);
        Engine.Run(2.1f);
        Assert.False(hero.Pleg.GetComponent<CapsuleCollider>().enabled);
        // The special attack button returns between 2.1 and 4.6 s after the kick.
        Engine.Run(2.5f);
        Assert.True(hero.SpecialAButton.interactable);
    }

    [Fact]
    public void PowerAttackKnocksOutAndTheWebPullsThePolice()
    {
        Level(2);
        GameObject hero = Get("Spider1");
        policehealth first = Police("Police", new Vector3(200, 0, 3));
        policehealth second = Police("Police2", new Vector3(200, 0, 20));
        powerscript power = Scenes.Add<powerscript>("PowerButton");
        power.MainPlayer = hero;
        power.Powerbutton = power.gameObject.AddComponent<Button>();
        power.Enemystopping = Scenes.Make("PowerBall", true, hero, "PowerB");
        power.Enemystopping.AddComponent<BoxCollider>().enabled = false;
        power.Enemystopping.AddComponent<enemystopping>();
        power.PowerShoot(true);
        Assert.True(power.Enemystopping.GetComponent<BoxCollider>().enabled && hero.GetComponent<Animator>().GetBool("PowerAttack"));
        Assert.False(power.Powerbutton.interactable);
        // The power ball kills the first officer on touch, sets the hero's kicking and shuts its
        // own collider, so one power attack takes one enemy.
        Touch(power.Enemystopping, first.gameObject);
        Assert.True(first.isDead && hero.GetComponent<Animator>().GetBool("kicking"));
        Assert.False(power.Enemystopping.GetComponent<BoxCollider>().enabled);
        Engine.Run(3.1f);
        Assert.True(power.Powerbutton.interactable);

        GameObject web = Scenes.Make("Web");
        web.AddComponent<pullingenemy>();
        Touch(web, second.gameObject);
        Engine.Run(2.4f);
        // At 2.4 s the pull has not started and the web still exists. By 2.6 s the hero pulls, the
        // officer moves towards him and the web is gone.
        Assert.False(second.GetComponent<Animator>().GetBool("movetowards") || !web);
        Engine.Run(0.2f);
        Assert.True(hero.GetComponent<Animator>().GetBool("pullstring") && second.GetComponent<Animator>().GetBool("movetowards"));
        Assert.False(web);
        second.CaughtObject.GetComponent<Policescript>().speed = 6;
        Engine.Run(1);
        // After one second at speed 6, the officer should be 14 units from the hero, compared to
        // one decimal place.
        Assert.Equal(14, Vector3.Distance(second.transform.position, hero.transform.position), 1);
    }

    [Fact]
    public void EnemyPunchesAndBulletsHurtAndTheHeroDiesAtZero()
    {
        Level(2);
        GameObject hero = Get("Spider1");
        Slider health = Get<Slider>("PlayerHealth");
        GameObject fist = Thing("Fist");
        fist.AddComponent<enemypunch>().punchsound = new AudioClip();
        Engine.Frame();
        Touch(fist, hero);
        // A bullet costs 4 points: 94 falls to 90 below.
        Assert.Equal(94, health.value);
        Assert.True(Get<Image>("damageImage").enabled && hero.GetComponent<Animator>().GetBool("HitHead"));
        Assert.NotNull(fist.GetComponent<AudioSource>().played);
        Engine.Run(1);
        // Within a second the HUD's 0.5 s delay has hidden the damage image again.
        Assert.False(Get<Image>("damageImage").enabled);
        Touch(hero, Thing("Shot", "bullet"));
        Assert.Equal(90, health.value);
        // From 90, fourteen punches must leave the hero standing and the fifteenth must kill. At 6
        // a punch that is 90 down to 6, then 0.
        for (int i = 0; i < 14; i++)
            Touch(fist, hero);
        Engine.Run(5);
        Assert.True(hero.activeSelf);
        Touch(fist, hero);
        Assert.True(hero.GetComponent<Animator>().GetBool("DeathPl"));
        // The level failed panel must appear between 1.9 and 2.1 s after the killing punch.
        Engine.Run(1.9f);
        Assert.False(Get("LevelFailed").activeSelf);
        Engine.Run(0.2f);
        Assert.False(hero.activeSelf);
        Assert.True(Get("LevelFailed").activeSelf);
    }

    [Fact]
    public void PoliceSeeTheHeroChaseAndShootInRange()
    {
        Level(2);
        policehealth police = Police("Police", Get("Spider1").transform.position * 1.1f);
        Policescript sight = police.CaughtObject.GetComponent<Policescript>();
        // Level 2 poses the officer with pistolidle on layer 0 as soon as it is built.
        Assert.Equal("pistolidle", police.GetComponent<Animator>().states[0]);
        // Touching the sight with the hero makes the officer move from the next frame on, and the
        // move lasts past 4 s.
        Touch(sight.gameObject, Get("Spider1"));
        Engine.Frame();
        Assert.True(police.GetComponent<Animator>().GetBool("policemove"));
        Engine.Run(4);
        Assert.True(police.GetComponent<Animator>().GetBool("policemove"));
        Engine.Run(1.8f);
        // The officer stops about 5 units away, the figure handed to Agent. The agent halts a
        // centimetre inside its stopping distance, which one-decimal precision rounds away.
        Assert.Equal(5, Vector3.Distance(police.transform.position, Get("Spider1").transform.position), 1);
        Assert.True(police.GetComponent<Animator>().GetBool("shoot2"));
        Engine.Run(0.6f);
        GameObject bullet = GameObject.Find("PoliceBullet(Clone)");
        Assert.True(bullet.activeSelf);
        // The bullet clone is pushed along negative x, from the officer towards the hero.
        Assert.True(bullet.GetComponent<Rigidbody>().force.x < 0);
        Assert.Equal(sight.shootsound, sight.GetComponent<AudioSource>().played);
    }

    [Theory]
    [InlineData(1, "talk")]
    [InlineData(3, "shoot")]
    [InlineData(5, null)]
    public void PoliceStandAsTheirLevelWants(int level, string state)
    {
        PlayerPrefs.SetInt("levelNo", level);
        Load(2);
        // This reads the state on the officer's first animator layer, null when none was played.
        // Levels 1 and 3 pose the police; level 5 does not.
        Assert.Equal(state, Police("Police", new Vector3()).GetComponent<Animator>().states.Values.FirstOrDefault());
    }

    [Theory]
    [InlineData(2, 3, "level2talk")]
    [InlineData(5, 4, "level5things")]
    [InlineData(7, 3, "level7briefcase")]
    [InlineData(8, 3, "Ammocar")]
    [InlineData(9, 4, "LevelComplete")]
    public void PoliceDeathsCountTowardsTheLevelsEvents(int level, int kills, string shown)
    {
        cutscenescript cs = Level(level);
        policehealth police = Police("Police", new Vector3());
        police.Ammocar.SetActive(false);
        police.Ammocar.AddComponent<AudioSource>().enabled = false;
        police.Ammocar.AddComponent<SWS.splineMove>().waypoints = new[] { cs.maincharacter.transform };
        // Starting one short of the level's count, the five punches make the kill that reaches it.
        cs.killCount = kills - 1;
        Punch(police.gameObject, 5);
        Assert.Equal(kills, cs.killCount);
        Assert.False(police.GetComponent<CapsuleCollider>().enabled);
        Assert.True(police.GetComponent<Animator>().GetBool("Death1"));
        // 4.6 s covers the 4.5 s death delay, after which the officer is hidden and its minimap
        // icon destroyed.
        Engine.Run(4.6f);
        Assert.False(police.gameObject.activeSelf || police.GetComponent<bl_MiniMapItem>().icon);
        // Either the level's own object is shown, or Ammocar's audio source, disabled above, has
        // been turned on.
        Assert.True(Get(shown).activeSelf || police.Ammocar.GetComponent<AudioSource>().enabled);
        // Of these levels, only level 9 expects the complete panel on this kill.
        Assert.Equal(shown == "LevelComplete", Get("LevelComplete").activeSelf);
    }

    [Fact]
    public void FivePunchesKillAGangsterAndTheLastEnemyWinsTheLevel()
    {
        cutscenescript cs = Level(3);
        EnemHealth gangster = Gangster();
        // One kill short of NoEnemies makes this gangster the last enemy.
        cs.killCount = cs.NoEnemies - 1;
        Punch(gangster.gameObject, 4);
        // hp 100 minus four punches of 20 is 20, a fill of 0.2. The fifth punch reaches 0 and
        // kills.
        Assert.Equal(0.2f, gangster.EnemyHealthIm.fillAmount, 3);
        Assert.True(gangster.GetComponent<Animator>().GetBool("HitT"));
        Assert.False(gangster.isDead);
        Punch(gangster.gameObject);
        Assert.True(gangster.isDead && gangster.GetComponent<NavMeshAgent>().stopped && gangster.GetComponent<Animator>().GetBool("Death1"));
        Assert.False(gangster.GetComponent<CapsuleCollider>().enabled);
        Assert.Equal(cs.NoEnemies, cs.killCount);
        // 4.6 s passes EnemHealth's 4.5 s wait. The gangster is then hidden and its icon
        // destroyed, and since the count equals NoEnemies, LeveLSuccesful shows the panel.
        Engine.Run(4.6f);
        Assert.False(gangster.gameObject.activeSelf || gangster.GetComponent<bl_MiniMapItem>().icon);
        Assert.True(Get("LevelComplete").activeSelf);
    }

    [Fact]
    public void ADeadGangsterIsCountedOnceHoweverOftenItIsHit()
    {
        cutscenescript cs = Level(3);
        EnemHealth gangster = Gangster();
        // Eight punches take hp to -60, but only the fifth counts because isDead blocks the rest.
        // One kill is short of level 3's enemies, so no panel appears.
        Punch(gangster.gameObject, 8);
        Engine.Run(5);
        Assert.Equal(1, cs.killCount);
        Assert.False(Get("LevelComplete").activeSelf);
    }

    [Fact]
    public void AGangsterWhoCatchesTheHeroAliveFailsTheLevel()
    {
        // The first run kills the gangster before it can catch the hero; the second leaves it
        // alive.
        foreach (bool dies in new[] { true, false })
        {
            Level(3);
            EnemHealth gangster = Gangster();
            Touch(Get("GangsterSight"), Get("Spider1Talk"));
            Engine.Run(1);
            Assert.True(gangster.GetComponent<Animator>().GetBool("EnemyMove"));
            if (dies)
            {
                Punch(gangster.gameObject, 5);
                // Putting the hero on the dead gangster must not fail the level, since EnemHealth
                // switched off its enemyfollow.
                Get("Spider1").transform.position = gangster.transform.position;
            }
            Engine.Run(6);
            Assert.Equal(!dies, Get("LevelFailed").activeSelf);
            // LevelFail pauses time at 0, while the run that kills the gangster leaves it at 1.
            Assert.Equal(dies ? 1 : 0, Time.timeScale);
        }
        // In the last run, which fails, the gangster has stopped its move animation.
        Assert.False(Get("Gangster").GetComponent<Animator>().GetBool("EnemyMove"));
    }

    [Fact]
    public void TheTankChasesFiresOncePerCooldownAndFallsToPowerAndPunches()
    {
        cutscenescript cs = Level(4);
        GameObject hero = Get("Spider1");
        GameObject tank = Thing("Tank", "Tank", hero.transform.position * 1.075f);
        Agent(tank, 10);
        Tank_Health health = tank.AddComponent<Tank_Health>();
        health.TankHealthIm = tank.AddComponent<Slider>();
        health.CutsceneManager = cs.gameObject;
        health.SuccesfulImage = Get("LevelEnd");
        Tank_Follow sight = Scenes.Add<Tank_Follow>("TankSight", true, tank);
        sight.Player = hero;
        sight.Tank = tank;
        health.TankCaught = sight.gameObject;
        Fire_Script gun = Scenes.Add<Fire_Script>("TankGun", true, tank);
        gun.gameObject.AddComponent<AudioSource>();
        gun.bullet = Bullet("TankBullet");
        gun.shootsound = new AudioClip();
        gun.speed = 800;
        sight.Startpoint = gun.gameObject;
        Scenes.Props(health);
        Engine.Frame();

        Touch(sight.gameObject, hero);
        // No bullet has been fired by 5.5 s after the sighting. By 6 s the tank has closed to 10
        // units and fired once.
        Engine.Run(5.5f);
        // Counting Engine.objects finds clones whether active or not, unlike GameObject.Find.
        Assert.Empty(Engine.objects.Where(o => o.name == "TankBullet(Clone)"));
        Engine.Run(0.5f);
        Assert.Equal(10, Vector3.Distance(tank.transform.position, hero.transform.position), 1);
        GameObject bullet = GameObject.Find("TankBullet(Clone)");
        Assert.True(bullet.GetComponent<Rigidbody>().force.x < 0 && gun.shot);
        Assert.Equal(gun.shootsound, gun.GetComponent<AudioSource>().played);
        Engine.Run(1.5f);
        // The next shot waits: there is still one bullet at 7.5 s and two by 8.1 s, so the
        // cooldown lies between about 1.5 and 2.6 s.
        Assert.Single(Engine.objects.Where(o => o.name == "TankBullet(Clone)"));
        Engine.Run(0.6f);
        Assert.Equal(2, Engine.objects.Count(o => o.name == "TankBullet(Clone)"));

        cs.killCount = cs.NoEnemies - 1;
        Touch(tank, Thing("PowerBall", "PowerB"));
        Punch(tank, 4);
        // A power ball and four punches leave 13. The second power ball takes the rest and kills
        // the tank.
        Assert.Equal(13, health.TankHealthIm.value);
        Assert.False(health.isTankDead);
        Touch(tank, Get("PowerBall"));
        Assert.True(health.isTankDead && health.DestroyedEffect.activeSelf && health.TankBrokenEffect.activeSelf);
        // Death clears the sight's TankCaught and disables the tank's box collider.
        Assert.False(sight.TankCaught || tank.GetComponent<BoxCollider>().enabled);
        Assert.Equal(cs.NoEnemies, cs.killCount);
        Engine.Run(2.6f);
        // Within 2.6 s the tank itself is destroyed, so it tests false.
        Assert.False(tank);
        Assert.True(Get("LevelComplete").activeSelf);
    }
}
