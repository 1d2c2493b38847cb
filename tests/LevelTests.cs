/*
 * Drives the gameplay scene, scene 2, for the level chosen by the levelNo pref. It covers the
 * intro cutscene, the brief that follows, the countdown timer, and the success and failure panels
 * with their NextLevel unlocking. Each test sets its prefs first and then calls Play's Load or
 * Level, so the scene reads those prefs as it starts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Columns are the level, the expected enemy count, the intro camera (null where there is
    /// none), the object active after the first frame, and the starting clock, where 0 means the
    /// timer never runs.
    /// </summary>
    [Theory]
    [InlineData(1, 2, "Level1Cam", "Level1Environemnt", 0)]
    [InlineData(2, 4, "Level2cam", "Level2civilian", 80)]
    [InlineData(3, 3, "Level3cam", "Level3objec1", 85)]
    [InlineData(4, 4, "Level4cam", "Level4Civ2", 100)]
    [InlineData(5, 5, null, "level5things", 0)]
    [InlineData(6, 4, "Lvl6cam", "Level6things", 110)]
    [InlineData(7, 4, "level7cam", "level7things", 0)]
    [InlineData(8, 4, "Level8cam", "Level8Acar", 0)]
    [InlineData(9, 4, "Level9cam", "Level9Mayor", 0)]
    [InlineData(10, 10, null, "level10things", 0)]
    public void EachLevelPlaysItsIntroThenItsBrief(int n, int enemies, string cam, string shown, int clock)
    {
        PlayerPrefs.SetInt("levelNo", n);
        Load(2);
        cutscenescript cs = Get<cutscenescript>("GameManager");
        GameObject player = n == 1 ? cs.Level1maincharacter : cs.maincharacter;
        Assert.Equal(Get("StartPoint" + n).transform.position, player.transform.position);
        Engine.Frame();
        Assert.True(Get(shown).activeSelf);
        Assert.Equal(clock, Get<Timer>("timer").Level_clockTime);
        bool faded = false;
        // Steps the intro one frame at a time until the brief's OK shows. A Unity object converts
        // to true when found, so faded records whether the fade ever appeared.
        while (!cs.BriefOkButton.activeSelf)
        {
            Assert.Equal(cam != null, cam != null && Get(cam).activeSelf);
            Engine.Frame();
            faded |= GameObject.Find("fadepain(Clone)");
        }
        Assert.Equal(cam != null, faded);
        Assert.False(cam != null && Get(cam).activeSelf);
        Assert.True(player.activeSelf && cs.maincam.activeSelf && cs.Brieftextbar.activeSelf);
        Assert.Equal(enemies, cs.NoEnemies);
        Assert.Equal(n, Get<briefconvo>("BriefOkButton").BriefNo);
        if (n == 1)
            Assert.False(Get<bl_MiniMapItem>("Level1Char2").icon.activeSelf);

        // Level reloads the scene and OKs the brief through. Only then does allowTimer follow the
        // clock: true for level 3 at 85, false for level 1 at 0.
        Level(n);
        Assert.Equal(clock > 0, Get<Timer>("timer").allowTimer);
    }

    /// <summary>
    /// Both prefs get the same value. With 1 the test expects music off and no shadows; with 2 it
    /// expects music on and a shadow strength of 0.8.
    /// </summary>
    [Theory]
    [InlineData(1, false, 0f)]
    [InlineData(2, true, 0.8f)]
    public void MusicAndShadowsFollowTheSettings(int setting, bool music, float shadows)
    {
        PlayerPrefs.SetInt("BGM", setting);
        PlayerPrefs.SetInt("HG", setting);
        Load(2);
        Assert.Equal(music, Get("SoundG").activeSelf);
        Assert.Equal(shadows, Get<Light>("DirLight").shadowStrength);
    }

    [Fact]
    public void TheBriefTypesEachLineOnOkThenClosesAndStartsTheTimer()
    {
        // Without the brief flag, Level returns as soon as the OK button first shows, so the first
        // line is still appearing.
        cutscenescript cs = Level(2, false);
        Button ok = Get<Button>("BriefOkButton");
        Text text = Get<Text>("BriefText");
        Assert.False(ok.interactable);
        Engine.Run(1.5f);
        Assert.True(ok.interactable);
        Assert.Equal(cs.conversation1[0], text.text);
        ok.GetComponent<briefconvo>().Okpressing();
        Assert.False(ok.interactable);
        // Right after OK the next line has only begun: the text holds just P and the button is
        // disabled. About 1.5 s later the line is whole.
        Assert.Equal("P", text.text);
        Engine.Run(1.5f);
        Assert.Equal(cs.conversation1[1], text.text);
        Assert.False(Get<Timer>("timer").allowTimer);
        ok.GetComponent<briefconvo>().Okpressing();
        Engine.Frame();
        Assert.False(ok.gameObject.activeSelf || cs.Brieftextbar.activeSelf);
        Assert.True(Get<Timer>("timer").allowTimer);
    }

    [Fact]
    public void TheTimerCountsDownAndFailsTheLevelAtZeroNotBefore()
    {
        // Level 3 starts at 85 s, so 1.1 s later 83.9 s remain and show as 01:23. After 83 s more,
        // 0.9 s remain, shown as 00:00 with no failure yet. The next second crosses zero and fails
        // the level.
        Level(3);
        Timer timer = Get<Timer>("timer");
        Engine.Run(1.1f);
        Assert.Equal("01:23", timer.timerText.text);
        Engine.Run(83f);
        Assert.Equal("00:00", timer.timerText.text);
        Assert.False(Get("LevelFailed").activeSelf);
        Engine.Run(1f);
        Assert.True(Get("LevelFailed").activeSelf);
        Assert.False(Get("LevelComplete").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("NextLevel"));
    }

    [Fact]
    public void ReachingTheEndPointShowsSuccessPausesAndUnlocksTheNextLevel()
    {
        cutscenescript cs = Level(1);
        // The hero's talk collider entering the end point wins level 1. The level select then
        // opens levels 1 and 2 only.
        Touch(Get("EndPoint"), Get("Level1SpiderTalk"));
        Assert.True(Get("LevelComplete").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Load(1);
        Assert.Equal(new[] { true, true, false }, Get<mainmenu>("LevelSelect").Levels.Take(3).Select(b => b.interactable));
    }

    /// <summary>
    /// Columns are the level won, NextLevel before and NextLevel after. Winning level 3 with 6
    /// stored leaves 6, winning level 6 with 6 stored gives 7, and winning level 10 stays at 10.
    /// </summary>
    [Theory]
    [InlineData(10, 10, 10)]
    [InlineData(3, 6, 6)]
    [InlineData(6, 6, 7)]
    public void SuccessUnlocksOnlyPastTheNextLevelAndNotPastTen(int level, int next, int unlocked)
    {
        PlayerPrefs.SetInt("NextLevel", next);
        Level(level);
        Touch(Get("EndPoint"), Get("Spider1Talk"));
        Assert.Equal(unlocked, PlayerPrefs.GetInt("NextLevel"));
    }
}
