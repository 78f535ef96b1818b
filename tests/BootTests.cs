/*
 * Drives the start-up levels and checks what the host reports and saves: the splash movie and
 * intro, the defaults the intro writes, when the ad and media-player objects appear and how the
 * banner shifts the view, which orientations are followed, when Home quits, and the loaders'
 * one-second wait.
 */
using UnityEngine;
using Xunit;

// Splash, intro, the ad and media-player prefabs, the device orientation and the level loaders.
public class BootTests
{
    [Fact]
    public void SplashPlaysTheMovieThenIntroResetsMusicAndLoadsTheMainMenu()
    {
        Play play = new Play();
        // Steer is saved before the first frame and kept at 11, while _kIpodControlOption set here
        // comes back reset to 0 and throttle, never set, gets 22.
        PlayerPrefs.SetInt("_kSteerOption", 11);
        PlayerPrefs.SetInt("_kIpodControlOption", 1);
        play.Do("wait 1");
        Assert.Equal(new[] { "level 0 0_splash", "movie dormetor_advert1.mp4", "level 1 1_intro" }, Play.Reports);
        Assert.Equal(0, PlayerPrefs.GetInt("_kIsPlayerAndroid"));
        Assert.Equal(1, PlayerPrefs.GetInt("_kuseiAD"));
        Assert.Equal(11, PlayerPrefs.GetInt("_kSteerOption"));
        Assert.Equal(22, PlayerPrefs.GetInt("_kThrottleOption"));
        Assert.Equal(1, PlayerPrefs.GetInt("_kAllSoundsOption"));
        Assert.Equal(0, PlayerPrefs.GetInt("_kIpodControlOption"));

        play.Do("wait 3");
        Assert.Equal("level 2 2_main_menu", Play.Reports[3]);
    }

    [Fact]
    public void AndroidRecordsItselfAndUsesNoAd()
    {
        new Play("android").Do("wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("_kIsPlayerAndroid"));
        Assert.Equal(0, PlayerPrefs.GetInt("_kuseiAD"));
        Assert.False(GameObject.Find("MediaPlayerManager(Clone)"));
    }

    [Fact]
    public void AdControllerInstallsThePrefabsAndTheBannerMovesTheViewUp()
    {
        // One step brings the media-player object; the ad object shows by 4.5 s, and its visible
        // banner starts the camera's view rect at 0.08.
        Play play = new Play().Do("step");
        Assert.True(GameObject.Find("MediaPlayerManager(Clone)"));
        play.Do("wait 4.5");
        Assert.True(GameObject.Find("AdManager(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("_kiAdIsVisible"));
        Assert.Equal(0.08f, Camera.main.rect.y);

        // The in-race options lift their tabs 30 units above the banner.
        play = new Play("4_RG2");
        PlayerPrefs.SetInt("_kiAdIsVisible", 1);
        play.Do("touch 446 294\nstep\nclick 80 150\nstep\nstep\nstep");
        Assert.Equal(0.08f, Camera.main.rect.y);
        Assert.Contains(Engine.Drawn, d => d.text == "(customGuiStyle_sounds)" && d.rect.y == 195);
    }

    [Fact]
    public void NoAdWithoutThePlatformKey()
    {
        // Started straight at the main menu, _kuseiAD on its own brings neither the ad object nor
        // the camera offset.
        Play play = new Play("2_main_menu");
        PlayerPrefs.SetInt("_kuseiAD", 1);
        play.Do("wait 1");
        Assert.False(GameObject.Find("AdManager(Clone)"));
        Assert.Equal(0f, Camera.main.rect.y);
    }

    [Fact]
    public void ScreenFollowsLandscapeOrientationAndAndroidQuitsOnHome()
    {
        // Landscape turns are followed and Portrait is ignored; Home quits only with
        // _kIsPlayerAndroid saved as 1.
        Play play = new Play("2_main_menu").Do("orient LandscapeRight\nstep");
        Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
        play.Do("orient Portrait\nstep");
        Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
        play.Do("key Home\nstep");
        Assert.DoesNotContain("quit", Play.Reports);

        play = new Play("2_main_menu");
        PlayerPrefs.SetInt("_kIsPlayerAndroid", 1);
        play.Do("wait 0.2\norient LandscapeLeft\nwait 0.2\nkey Home\nstep");
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.Contains("quit", Play.Reports);
    }

    [Fact]
    public void LoadersMoveOnAfterASecond()
    {
        // At 0.9 s the loader has reported only itself; by 1.1 s 3_SAFE-DRIVE has moved on to the
        // main menu and 7_temp to 3_SAFE-DRIVE.
        new Play("3_SAFE-DRIVE").Do("wait 0.9");
        Assert.Single(Play.Reports);
        new Play("3_SAFE-DRIVE").Do("wait 1.1");
        Assert.Equal("level 2 2_main_menu", Play.Reports[1]);

        new Play("7_temp").Do("wait 1.1");
        Assert.Equal("level 3 3_SAFE-DRIVE", Play.Reports[1]);
    }
}
