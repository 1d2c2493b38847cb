/*
 * Covers the main menu (scene 0) and the level select (scene 1): the three setting toggles kept in
 * prefs, Play's loading sequence, store links, level locks, the rating panel, choosing a level and
 * the rewarded video. Ads and store openings are seen only as console text captured by Printed.
 * Scene changes are seen as Engine.scene after timed runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SettingsOpenCloseToggleAndAreShownAtTheNextStart()
    {
        Load(0);
        main menu = Get<main>("Main");
        menu.Settings();
        Assert.True(Get("panel1").activeSelf);
        // From unset, each toggle stores 1, which hides the menu music. Toggling again after a
        // reload stores 2 and turns the music and the three setting images back on, so the values
        // alternate between 1 and 2.
        menu.BGMtogglevalue();
        menu.SFXtogglevalue();
        menu.HGtogglevalue();
        menu.oksettingbutton();
        Assert.False(Get("panel1").activeSelf);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "BGM", "SFX", "HG" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.False(Get("SoundMain").activeSelf);

        // The reload must show the stored settings rather than the defaults.
        Load(0);
        Assert.False(Get("SoundMain").activeSelf);
        Assert.False(Get<Image>("BGMIM").enabled || Get<Image>("SFXIM").enabled || Get<Image>("HGIM").enabled);
        menu = Get<main>("Main");
        menu.BGMtogglevalue();
        menu.SFXtogglevalue();
        menu.HGtogglevalue();
        Assert.Equal(new[] { 2, 2, 2 }, new[] { "BGM", "SFX", "HG" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.True(Get("SoundMain").activeSelf && Get<Image>("BGMIM").enabled && Get<Image>("SFXIM").enabled && Get<Image>("HGIM").enabled);
    }

    [Fact]
    public void PlayHidesTheMenuShowsTheLoadingAndOpensTheLevelSelect()
    {
        Load(0);
        string ads = Printed(() => Get<main>("Main").Play());
        Assert.Contains("interstitial 1", ads);
        Assert.False(Get("play").activeSelf || Get("rateus").activeSelf || Get("more").activeSelf || Get("logo").activeSelf);
        Assert.True(Get("loadingfillIm").activeSelf);
        Assert.NotNull(GameObject.Find("fadepain(Clone)"));
        // At 3.1 s the loading hero and camera replace the main camera. The level select opens
        // between 6.9 s and 7.1 s after Play.
        Engine.Run(3.1f);
        Assert.True(Get("loadingspiderhero").activeSelf && Get("loadingcamera").activeSelf);
        Assert.False(Get("maincamera").activeSelf);
        Engine.Run(3.8f);
        Assert.Equal(0, Engine.scene);
        Engine.Run(0.2f);
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheStore()
    {
        Load(0);
        Assert.Contains("Open URL: https://play.google.com/store/apps/dev?id=", Printed(Get<main>("Main").More));
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.game", Printed(Get<main>("Main").RateUs));
    }

    [Fact]
    public void LevelsPastTheNextAreLockedAndMusicFollowsTheSetting()
    {
        // NextLevel 3 leaves only the first three of the ten level buttons open, and BGM 1
        // silences this scene too.
        PlayerPrefs.SetInt("NextLevel", 3);
        PlayerPrefs.SetInt("BGM", 1);
        Load(1);
        Assert.Equal(new[] { true, true, true, false, false, false, false, false, false, false }, Get<mainmenu>("LevelSelect").Levels.Select(b => b.interactable));
        Assert.False(Get("LvlSSound").activeSelf);
    }

    /// <summary>
    /// Columns are the last level played, the stored rating, and whether the panel shows. Only an
    /// even level not yet rated brings the panel up.
    /// </summary>
    [Theory]
    [InlineData(2, "notrated", true)]
    [InlineData(3, "notrated", false)]
    [InlineData(4, "rated", false)]
    public void TheRatingPanelShowsOnEvenLevelsUntilRated(int lastLevel, string rated, bool shown)
    {
        PlayerPrefs.SetInt("levelNo", lastLevel);
        PlayerPrefs.SetString("spiderrate", rated);
        Load(1);
        Assert.Equal(shown, Get("ratingpanel").activeSelf);
    }

    [Fact]
    public void RateusRecordsTheRatingAndNotnowHidesThePanel()
    {
        PlayerPrefs.SetInt("levelNo", 2);
        Load(1);
        Assert.Contains("details?id=com.example.game", Printed(Get<mainmenu>("LevelSelect").Rateus));
        Get<mainmenu>("LevelSelect").notnow();
        Assert.False(Get("ratingpanel").activeSelf);
        // With levelNo still 2, the reload expects the panel to stay hidden after Rateus.
        Load(1);
        Assert.False(Get("ratingpanel").activeSelf);
    }

    [Fact]
    public void ChoosingALevelSavesItAndLoadsTheGameAndBackGoesToTheMainMenu()
    {
        Load(1);
        // levelselect stores the chosen level before loading. Scene 2 arrives between 7.9 s and
        // 8.1 s, and its GameManager reads level 4.
        Assert.Contains("interstitial 2", Printed(() => Get<mainmenu>("LevelSelect").levelselect(4)));
        Assert.Equal(4, PlayerPrefs.GetInt("levelNo"));
        Assert.True(Get("loadingfillIm").activeSelf);
        Assert.False(Get("levelspic").activeSelf);
        Engine.Run(7.9f);
        Assert.Equal(1, Engine.scene);
        Engine.Run(0.2f);
        Assert.Equal(2, Engine.scene);
        Assert.Equal(4, Get<cutscenescript>("GameManager").levelNo);

        Load(1);
        Get<mainmenu>("LevelSelect").BackToMain();
        Engine.Frame();
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void RewardedVideoAsksTheAdServiceAndItsRewardOrCancel()
    {
        Load(1);
        mainmenu select = Get<mainmenu>("LevelSelect");
        // Asking for the video leaves scene 1 in place, and cancel hides the panel, title and
        // message.
        Assert.Contains("rewarded video 5", Printed(select.Showvideo));
        Engine.Run(1);
        Assert.Equal(1, Engine.scene);
        select.RewardedVideoCancel();
        Assert.False(Get("rewardedpanel").activeSelf || Get("rewardedtitle").activeSelf || Get("rewardedmessage").activeSelf);

        Load(1);
        // On the reward path, the panel stays hidden and the game scene loads a little over 8 s
        // later.
        Get<mainmenu>("LevelSelect").VideoUpdate();
        Assert.False(Get("rewardedpanel").activeSelf);
        Engine.Run(8.1f);
        Assert.Equal(2, Engine.scene);
    }
}
