/*
 * Loads race levels through Play.Race with the saved choices the menus would leave, drives them
 * with touches at fixed screen points, tilts, keys, axes and forced trigger and collision events,
 * then checks positions, headings, enabled behaviours, drawn GUI, timer text and saved score-board
 * entries. Level 5 holds the rivals Car_AI_B and Car_AI_C.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The race: car colours, driving, the camera, pause and options, the timer, checkpoints, the reset
// after a fall, laps, the score board and the place label.
public class RaceTests
{
    /// <summary>
    /// The third material carries the paint texture.
    /// </summary>
    static string Painted(string name) { return Get<Renderer>(name).materials[2].mainTexture.name; }

    [Theory]
    [InlineData(3, "car_t_03_Tex2D", "car_t_02_Tex2D", "car_t_04_Tex2D")]
    [InlineData(1, "car_t_01_Tex2D", "car_t_06_Tex2D", "car_t_02_Tex2D")]
    [InlineData(6, "car_t_06_Tex2D", "car_t_05_Tex2D", "car_t_01_Tex2D")]
    public void RivalsTakeTheColoursBesideThePlayers(int colour, string player, string rivalB, string rivalC)
    {
        // Rivals take the player's colour minus one and plus one, wrapping within 1 to 6: colour 1
        // gives 6 and 2, colour 6 gives 5 and 1. Substring(7, 1) takes the digit, as 2 from
        // car_t_02_Tex2D, to match the saved icon.
        Race(5, "_kCarColor=" + colour);
        Assert.Equal(new[] { player, rivalB, rivalC }, new[] { Painted("Car"), Painted("Car_AI_B"), Painted("Car_AI_C") });
        Assert.Equal(rivalB.Substring(7, 1), PlayerPrefs.GetInt("_kBuggyIcon_AI_B").ToString());
        Assert.Equal(rivalC.Substring(7, 1), PlayerPrefs.GetInt("_kBuggyIcon_AI_C").ToString());
    }

    [Theory]
    [InlineData(12, 22, "touch 445 100\ntouch 60 100")]
    [InlineData(11, 21, "touch 384 180\ntouch 60 32")]
    [InlineData(13, 23, "orient LandscapeLeft\ntilt 0 0.1 -0.75")]
    public void EachControlChoiceDrivesForwardAndSteersLeft(int steer, int throttle, string input)
    {
        // Each steer and throttle pair reads its own input, touches at fixed points or, for steer
        // 13, a tilt in LandscapeLeft; each must carry the car over 2 forward and 0.1 left within
        // 1 s.
        Race(4, "_kSteerOption=" + steer, "_kThrottleOption=" + throttle).Do(input + "\nwait 1");
        Assert.True(At("Car").z > 2);
        Assert.True(At("Car").x < -0.1f);
    }

    [Fact]
    public void WithThePhoneControlsUntickedTheKeyboardDrivesAndKeysChangeViewHeadlightsAndWeather()
    {
        // The keyboard argument lets the axes drive; c sets a view about 10 units behind the car
        // on the ground plane, l lights the front spotlight, and LeftControl with m brings Skybox3
        // with the directional light at 0.2.
        Play play = Race(4, "keyboard", "_kSteerOption=11", "_kThrottleOption=21").Do("axis Vertical 1\naxis Horizontal -1\nwait 1");
        Assert.True(At("Car").z > 2);
        Assert.True(At("Car").x < -0.1f);
        play.Do("key c\nstep");
        Vector3 behind = At("Car") - At("Main_Camera");
        Assert.Equal(10f, new Vector3(behind.x, 0, behind.z).magnitude, 1);
        play.Do("key l\nstep\nkey LeftControl m\nstep");
        Assert.True(Get<Light>("Spotlight F").enabled);
        Assert.Equal("Skybox3", RenderSettings.skybox.name);
        Assert.Equal(0.2f, Get<Light>("Directional light - 1").intensity);
    }

    [Fact]
    public void DownPaddleReversesAndTheBrakeStopsTheCar()
    {
        // 445,30 backs the car up; the brake at 320,30 lights its texture fully, and a further
        // second leaves the car still and heading 0.
        Play play = Race(4).Do("touch 445 30\nwait 1");
        Assert.True(At("Car").z < -2);
        play.Do("touch 320 30\nwait 1");
        Assert.Equal(1f, Get<GUITexture>("Break_Texture").color.a);
        Vector3 stopped = At("Car");
        play.Do("wait 1");
        Assert.Equal(stopped, At("Car"));
        Assert.Equal(0f, Heading("Car"));
    }

    [Fact]
    public void ReleasedSliderThumbsGoBackToTheCentre()
    {
        // While touched the thumbs sit at 0.3125 and 0.5625; the next step, with no touch given,
        // returns them to 0.2 and 0.4.
        Play play = Race(4, "_kSteerOption=11", "_kThrottleOption=21").Do("touch 150 32\ntouch 384 180\nstep");
        Assert.Equal(0.3125f, At("SteerThumbTexture").x, 3);
        Assert.Equal(0.5625f, At("ThrottleThumbTexture").y, 3);
        play.Do("step");
        Assert.Equal(0.2f, At("SteerThumbTexture").x, 3);
        Assert.Equal(0.4f, At("ThrottleThumbTexture").y, 3);
    }

    [Fact]
    public void CameraTapsChangeViewWeatherAndHeadlightsAndStopFollowingAtTheEnd()
    {
        Play play = Race(4).Do("step");
        // Each tap ending at 336,240 moves to the next view, the fourth at CamLoc4; 446,240 brings
        // rain and Skybox3 and a second tap removes the rain; 446,185 switches the headlights and
        // their button.
        for (int i = 0; i < 4; i++) play.Do("touch 336 240 Ended\nstep");
        Assert.Equal(At("CamLoc4"), At("Main_Camera"));
        play.Do("touch 446 240 Ended\nstep");
        Assert.Equal("Skybox3", RenderSettings.skybox.name);
        Assert.True(GameObject.Find("RG2-Raining(Clone)"));
        play.Do("touch 446 240 Ended\nstep");
        Assert.False(GameObject.Find("RG2-Raining(Clone)"));
        play.Do("touch 446 185 Ended\nstep");
        Assert.True(Get<Light>("Spotlight F").enabled);
        Assert.Equal("headLightsOn_Tex2D", Get<GUITexture>("HeadLightSwitch").texture.name);
        play.Do("trigger Car FinishLine\nstep");
        Assert.False(Get<CarCamera>("Main_Camera").enabled);
        Assert.False(GameObject.Find("Camera_Rear_Mirror"));
    }

    [Fact]
    public void TheFixedStartViewComesAfterFourSecondsUnlessTheViewWasChanged()
    {
        // Unchanged, the view moves to CamLoc5 after 4 s; a tap that changes it keeps it
        // elsewhere.
        Race(4).Do("wait 4.1");
        Assert.Equal(At("CamLoc5"), At("Main_Camera"));
        Race(4).Do("touch 336 240 Ended\ntouch 100 100\nstep\nwait 4");
        Assert.NotEqual(At("CamLoc5"), At("Main_Camera"));
    }

    [Fact]
    public void PauseByTouchOrEscapeHoldsTheRaceUntilResumeAndExitLeaves()
    {
        // 446,294 enables the pause menu, disables the car and sets time scale 0; 80,50 resumes.
        // Escape pauses too; from options 420,260 comes back and 80,250 exits to 3_SAFE-DRIVE with
        // time scale back at 1.
        Play play = Race(4).Do("touch 446 294\nstep");
        Assert.True(Get<PauseMenuScript>("_ScriptsObject").enabled);
        Assert.False(Get<Car>("Car").enabled);
        Assert.Equal(0f, Time.timeScale);
        play.Do("step\nclick 80 50\nstep");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Get<NewGame>("_ScriptsObject").enabled && Get<Car>("Car").enabled);
        play.Do("key escape\nstep\nstep\nclick 80 150\nstep");
        Assert.True(Get<OptionsScript>("_ScriptsObject").enabled);
        play.Do("step\nclick 420 260\nstep\nstep\nclick 80 250\nstep");
        Assert.Equal("level 3 3_SAFE-DRIVE", Reports[Reports.Length - 1]);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void OptionsSwitchSoundsAndPlayTheMusicLibrary()
    {
        // The folder named through MEDIA_LIBRARY holds two tracks, so the title can differ after
        // the next-track click.
        string library = Path.Combine(Path.GetTempPath(), "race-music");
        Directory.CreateDirectory(library);
        File.WriteAllText(Path.Combine(library, "one.mp3"), "");
        File.WriteAllText(Path.Combine(library, "two.mp3"), "");
        Environment.SetEnvironmentVariable("MEDIA_LIBRARY", library);

        Play play = Race(4).Do("key escape\nstep\nstep\nclick 80 150\nstep\nstep");
        // The sounds switch pauses all audio and saves 0, and the music volume stays at 0.5 to two
        // decimals.
        play.Do("click 60 260\nstep\nclick 140 80\nstep\nstep\nclick 265 175\nstep");
        Assert.True(AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("_kAllSoundsOption"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("_kMusicVolume"), 2);
        // The player starts with its title drawn; 315,195 moves to another track, and 140,80 stops
        // it and saves _kIpodControlOption as 0.
        play.Do("click 300 260\nstep\nclick 330 80\nstep\nclick 240 140\nstep\nstep");
        Assert.True(MediaPlayerBinding.mediaPlayerIsPlaying());
        string first = MediaPlayerBinding.mediaPlayerGetCurrentTrack().title;
        Assert.True(Drew(first));
        play.Do("click 315 195\nstep\nstep");
        Assert.NotEqual(first, MediaPlayerBinding.mediaPlayerGetCurrentTrack().title);
        play.Do("click 140 80\nstep\nstep");
        Assert.False(MediaPlayerBinding.mediaPlayerIsPlaying());
        Assert.Equal(0, PlayerPrefs.GetInt("_kIpodControlOption"));
    }

    [Fact]
    public void TimerCountsDownAndZeroEndsTheTimedRace()
    {
        // Timer choice 1 reads 01:29:5 at 3.5 s; after 100 s it reads 00:00:00, the forward touch
        // at 445,100 no longer moves the car and the camera stops following.
        Play play = Race(4, "_kTimerOption=1").Do("wait 3.5");
        Assert.StartsWith("01:29:5", Text("_TrackTimer"));
        play.Do("wait 1.5");
        Assert.StartsWith("01:28:", Text("_TrackTimer"));
        play.Do("wait 5");
        Assert.StartsWith("01:", Text("_TrackTimer"));
        play.Do("wait 30");
        Assert.StartsWith("00:", Text("_TrackTimer"));
        play.Do("wait 60\ntouch 445 100\nwait 1");
        Assert.Equal("00:00:00", Text("_TrackTimer"));
        Assert.Equal(Vector3.zero, At("Car"));
        Assert.False(Get<CarCamera>("Main_Camera").enabled);
    }

    [Fact]
    public void ZeroEndsNoOtherModeAndTheFinishStopsTheTimer()
    {
        // Timer choice 2 also reaches 00:00:00 yet the car still drives; in the default mode the
        // finish freezes the text.
        Race(4, "_kTimerOption=2").Do("wait 100\ntouch 445 100\nwait 1");
        Assert.Equal("00:00:00", Text("_TrackTimer"));
        Assert.True(At("Car").z > 2);

        Play play = Race(4).Do("wait 5\ntrigger Car FinishLine\nstep");
        string finished = Text("_TrackTimer");
        play.Do("wait 2");
        Assert.Equal(finished, Text("_TrackTimer"));
    }

    [Fact]
    public void CheckpointsInOrderMoveTheArrowAndOthersShowWrongWayUntilFacingTheNext()
    {
        // Checkpoint1 makes Checkpoint2 next; the arrow's heading is the atan2 bearing to it in
        // degrees, within one decimal.
        Play play = Race(4).Do("touch 445 100\nwait 2\ntrigger Car Checkpoint1\nstep");
        Assert.Equal("Checkpoint2", TriggerDirectioncheck.nextTriggerName);
        // The arrow rides 5 m ahead of the car, which has driven straight on.
        Vector3 toNext = At("Checkpoint2") - At("Car") - new Vector3(0, 2, 5);
        Assert.True(At("Car").z > 10);
        Assert.Equal(Math.Atan2(toNext.x, toNext.z) * 180 / Math.PI, Heading("Arrow"), 1);
        // Checkpoint3 out of order shows Wrong Way; turning the car to face Checkpoint2 clears it,
        // and 2, 3, 4 in order wrap the next to Checkpoint1.
        play.Do("trigger Car Checkpoint3\nstep");
        Assert.Equal("Wrong Way", Text("WrongWayText"));
        Transform car = GameObject.Find("Car").transform;
        car.position = new Vector3(30, 0, 60);
        car.rotation = Quaternion.LookRotation(At("Checkpoint2") - car.position, Vector3.up);
        play.Do("step");
        Assert.Equal("", Text("WrongWayText"));
        play.Do("trigger Car Checkpoint2\nstep\ntrigger Car Checkpoint3\nstep\ntrigger Car Checkpoint4\nstep");
        Assert.Equal("Checkpoint1", TriggerDirectioncheck.nextTriggerName);
    }

    [Fact]
    public void FallingOntoTheEndPlanePutsTheCarBackStoppedAtTheStart()
    {
        // The car is set wrong-way first; hitting GameEndPlane puts it at the origin, heading 0,
        // with Checkpoint1 next and the warning cleared.
        Play play = Race(4).Do("touch 445 100\ntouch 60 100\nwait 1\ntrigger Car Checkpoint1\ntrigger Car Checkpoint3\nstep");
        Assert.Equal("Wrong Way", Text("WrongWayText"));
        play.Do("collide Car GameEndPlane\nwait 1");
        Assert.Equal(Vector3.zero, At("Car"));
        Assert.Equal(0f, Heading("Car"));
        Assert.Equal("Checkpoint1", TriggerDirectioncheck.nextTriggerName);
        Assert.Equal("", Text("WrongWayText"));
    }

    [Fact]
    public void LapsRankTheCarsOnTheLabelAndTheBlinkingBoard()
    {
        // With 2 laps the player's first crossing draws place 1; Car_AI_B's two crossings finish
        // it first, so the player draws 2 with its race still open. The player's second crossing
        // sets finishedLap and the board: the 100-wide label at y 10 reads 2 and names1 holds Car.
        Play play = Race(5, "_kNumberOfLaps=2", "_kCarColor=3").Do("trigger Car FinishLine\nstep");
        Assert.True(Drew("1"));
        play.Do("trigger Car_AI_B FinishLine\nstep\ntrigger Car_AI_B FinishLine\nstep");
        Assert.True(Drew("2"));
        Assert.False(TriggerScript.finishedLap || ScoreBoard.canDrawGUI);
        play.Do("trigger Car FinishLine\nwait 0.6");
        Assert.True(TriggerScript.finishedLap && ScoreBoard.canDrawGUI);
        Assert.Equal("2", Engine.Drawn.Single(d => d.rect.y == 10 && d.rect.width == 100).text);
        Assert.Equal("Car", PlayerPrefs.GetString("names1"));
        // The player's row blinks: its name and icon car_t_3_Tex2D show or hide together and flip
        // after 0.5 s, while Car_AI_B's row stays.
        Assert.True(Drew("Car_AI_B") && Drew("car_t_3_Tex2D") == Drew("Car"));
        bool shown = Drew("Car");
        play.Do("wait 0.5");
        Assert.NotEqual(shown, Drew("Car"));
        Assert.True(Drew("Car_AI_B"));
    }

    [Fact]
    public void WhenBothRivalsFinishFirstThePlayerIsLastAndTheGameIsOver()
    {
        // Both rivals finishing first puts the player in slot 2 with blink set and gameOver true,
        // and a forward touch then leaves the car at the origin.
        Play play = Race(5).Do("trigger Car_AI_C FinishLine\nstep\ntrigger Car_AI_B FinishLine\nstep");
        Assert.True(Car.gameOver);
        Assert.Equal(new[] { "Car_AI_C", "Car_AI_B", "Car" }, new[] { PlayerPrefs.GetString("names0"), PlayerPrefs.GetString("names1"), PlayerPrefs.GetString("names2") });
        Assert.Equal(1, PlayerPrefs.GetInt("blink2"));
        play.Do("touch 445 100\nwait 1");
        Assert.Equal(Vector3.zero, At("Car"));
    }

    [Fact]
    public void ScoreBoardKeepsItsSlotsInPlaceOrder()
    {
        Race(5).Do("step");
        // Each row lands at slot place minus one whatever the call order, with blink 1 or 0 from
        // the flag and color_id from the last argument.
        ScoreBoard.testDisplay("C", 3, false, 4);
        ScoreBoard.testDisplay("A", 1, true, 2);
        ScoreBoard.testDisplay("B", 2, false, 6);
        Assert.Equal(new[] { "A", "B", "C" }, new[] { PlayerPrefs.GetString("names0"), PlayerPrefs.GetString("names1"), PlayerPrefs.GetString("names2") });
        Assert.Equal(new[] { 1, 0, 0 }, new[] { PlayerPrefs.GetInt("blink0"), PlayerPrefs.GetInt("blink1"), PlayerPrefs.GetInt("blink2") });
        Assert.Equal(new[] { 2, 6, 4 }, new[] { PlayerPrefs.GetInt("color_id0"), PlayerPrefs.GetInt("color_id1"), PlayerPrefs.GetInt("color_id2") });
    }
}
