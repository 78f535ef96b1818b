/*
 * Drives the main menu, race set-up, settings, about pages and garage with clicks at fixed screen
 * points, then checks which menu behaviours are enabled, what the last frame drew, the saved
 * choices and which level loads. Menu() waits 0.2 s after the main menu loads, before any click.
 */
using UnityEngine;
using Xunit;

// The main menu, the race set-up, the main menu's settings and about pages, and the garage.
public class MenuTests
{
    static Play Menu() { return new Play("2_main_menu").Do("wait 0.2"); }
    /// <summary>
    /// Every menu behaviour sits on the _Menu object, so one lookup by type tells whether that
    /// screen is on.
    /// </summary>
    static bool On<T>() where T : Behaviour { return Play.Get<T>("_Menu").enabled; }

    [Fact]
    public void MainMenuButtonsOpenTheirScreensAndTheLink()
    {
        Play play = new Play("2_main_menu");
        PlayerPrefs.SetFloat("_kMusicVolume", 0.3f);
        // The saved music volume reaches the scene audio, and 400,290 opens the link, which shows
        // as a url report.
        play.Do("wait 0.2\nclick 400 290\nstep");
        Assert.Equal(0.3f, Play.Get<AudioSource>("SceneAudio").volume);
        Assert.Contains("url http://www.dormetor.example", Play.Reports);

        play.Do("click 60 60\nstep");
        Assert.True(On<TrackSelectionScript>());
        Assert.False(On<MainMenu>());
        Assert.False(Play.Get<GUITexture>("NewGameImage").enabled);
        // 20,30 is back and 60,150 opens settings; 420,260 is done and 60,250 opens the tutorial,
        // which turns on between 0.7 and 0.9 s after the click.
        play.Do("step\nclick 20 30\nstep\nstep\nclick 60 150\nstep");
        Assert.True(On<SettingsScript>());
        play.Do("step\nclick 420 260\nstep\nstep\nclick 60 250\nwait 0.7");
        Assert.False(On<TutorialScript>());
        play.Do("wait 0.2");
        Assert.True(On<TutorialScript>());
    }

    [Fact]
    public void RaceSetUpStoresModeLapsAndColourAndLoadsTheAIRace()
    {
        // 60,60 opens the set-up and 200,200 moves on a page, here to laps; three 350,60 clicks
        // give 3 laps, where the right arrow dims to alpha 0.4.
        Play play = Menu().Do("click 60 60\nstep\nstep\nclick 200 200\nstep");
        Assert.True(Play.Drew("lap1_Tex2D"));
        play.Do("click 350 60\nstep\nclick 350 60\nstep\nclick 350 60\nstep");
        Assert.Equal(3, PlayerPrefs.GetInt("_kNumberOfLaps"));
        Assert.True(Play.Drew("(rightBtnStyle)", 0.4f));
        // On the colour page 350,60 gives colour 2, shown as the black texture on the body's third
        // material; 450,40 removes the Plane, shows the loading screen and loads 5_RG2_AI 0.2 s
        // later.
        play.Do("click 200 200\nstep\nclick 350 60\nstep\nstep");
        Assert.Equal(2, PlayerPrefs.GetInt("_kCarColor"));
        Assert.Equal("blackTexture", Play.Get<Renderer>("Body").materials[2].mainTexture.name);
        play.Do("click 450 40\nstep");
        Assert.False(GameObject.Find("Plane"));
        Assert.True(Play.Get<GUITexture>("LoadingScreen").enabled);
        play.Do("wait 0.2");
        Assert.Equal("level 5 5_RG2_AI", Play.Reports[1]);
    }

    [Fact]
    public void BackStepsThroughTheSetUpAndTimedModesSkipLapsToTheTimedRace()
    {
        // 120,60 leaves timer choice 0; back from the laps page, three 350,60 clicks reach timer
        // choice 2.
        Play play = Menu().Do("click 60 60\nstep\nstep\nclick 120 60\nstep");
        Assert.Equal(0, PlayerPrefs.GetInt("_kTimerOption"));
        play.Do("click 200 200\nstep\nclick 200 200\nstep\nclick 20 30\nstep\nstep");
        Assert.True(Play.Drew("lap1_Tex2D"));
        play.Do("click 20 30\nstep\nclick 350 60\nstep\nclick 350 60\nstep\nclick 350 60\nstep");
        Assert.Equal(2, PlayerPrefs.GetInt("_kTimerOption"));
        // With timer choice 1 the laps page is skipped: the next page already draws Done, back
        // shows timer1, and back again the main menu.
        play.Do("click 120 60\nstep\nclick 200 200\nstep\nstep");
        Assert.Equal(1, PlayerPrefs.GetInt("_kTimerOption"));
        Assert.True(Play.Drew("(customGuiStyleDoneButton)"));
        play.Do("click 20 30\nstep\nstep");
        Assert.True(Play.Drew("timer1"));
        play.Do("click 20 30\nstep\nstep");
        Assert.True(On<MainMenu>());
        Assert.True(Play.Get<GUITexture>("NewGameImage").enabled);

        play.Do("click 60 60\nstep\nstep\nclick 200 200\nstep\nclick 450 40\nwait 0.2");
        Assert.Equal("level 4 4_RG2", Play.Reports[1]);
    }

    [Fact]
    public void SettingsStoreTheControlsAndDoneReturnsToTheMainMenu()
    {
        Play play = Menu().Do("click 60 150\nstep\nstep");
        Assert.True(Play.Drew("(customGuiStyle_ipod)"));
        // Two 330,80 clicks end at steer 13; three 140,180 clicks end at throttle 21, where the
        // left arrow dims, and done returns to the main menu.
        play.Do("click 180 260\nstep\nclick 330 80\nstep\nclick 330 80\nstep\nstep");
        Assert.Equal(13, PlayerPrefs.GetInt("_kSteerOption"));
        Assert.True(Play.Drew("1"));
        for (int i = 0; i < 3; i++) play.Do("click 140 180\nstep");
        play.Do("step");
        Assert.Equal(21, PlayerPrefs.GetInt("_kThrottleOption"));
        Assert.True(Play.Drew("(leftBtnStyle)", 0.4f));
        play.Do("click 420 260\nstep\nstep");
        Assert.True(On<MainMenu>());
        Assert.False(On<SettingsScript>());
        play.Do("click 60 60\nstep");
        Assert.True(On<TrackSelectionScript>());
    }

    [Fact]
    public void AboutStepsThroughItsPagesAndBackAnswers()
    {
        Play play = Menu().Do("click 60 250\nwait 1");
        Assert.True(Play.Drew("page1"));
        Assert.True(Play.Drew("(leftBtnStyle)", 0.4f));
        play.Do("click 440 150\nstep\nclick 440 150\nstep\nclick 440 150\nstep\nstep");
        Assert.True(Play.Drew("page3"));
        Assert.True(Play.Drew("(rightBtnStyle)", 0.4f));
        play.Do("click 20 150\nstep\nstep");
        Assert.True(Play.Drew("page2"));
        play.Do("click 20 30\nstep\nstep\nclick 60 60\nstep");
        Assert.True(On<TrackSelectionScript>());
    }

    [Fact]
    public void GarageStepsColoursWithinItsRangeAndLeaves()
    {
        // Colour 0 dims the left arrow to 0.2 and four right clicks stop at 3, yellow; 30,260
        // removes the car after 1.1 s and loads 3_SAFE-DRIVE a second later, while 30,30 goes
        // straight to the main menu.
        Play play = new Play("6_garage").Do("step\nclick 180 80\nstep\nstep");
        Assert.Equal(0, PlayerPrefs.GetInt("_kCarColor"));
        Assert.True(Play.Drew("(leftBtnStyle)", 0.2f));
        for (int i = 0; i < 4; i++) play.Do("click 320 80\nstep");
        play.Do("step");
        Assert.Equal(3, PlayerPrefs.GetInt("_kCarColor"));
        Assert.Equal("yellowTexture", Play.Get<Renderer>("Body").material.mainTexture.name);
        play.Do("click 30 260\nwait 1.1");
        Assert.False(GameObject.Find("catamount"));
        play.Do("wait 1");
        Assert.Equal("level 3 3_SAFE-DRIVE", Play.Reports[1]);

        new Play("6_garage").Do("step\nclick 30 30\nstep");
        Assert.Equal("level 2 2_main_menu", Play.Reports[1]);
    }
}
