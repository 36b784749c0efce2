/*
 * Level-flow checks through GameTest's Play commands: pausing, restarting and quitting, clearing
 * maps, the map-4 rocket and the leftover menu and scene effects. The tests play whole maps by
 * holding Fire1 for about 30 s. They then follow the win and fail screens through their buttons,
 * and check scene names, static counters and the encrypted save flags that link one map to the
 * next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void CancelPausesAfterTheFirstSecondContinueResumesRestartReloadsAndQuitGoesToTheMenu()
    {
        Play("load Heli", "wait 0.5");
        Press("Cancel");
        PauseManager pause = Get<PauseManager>("MenuCanvas");
        // Cancel at 0.5 s is ignored; the second press, at about 1.07 s, pauses.
        Assert.False(pause.OnPause);

        Play("wait 0.5");
        Press("Cancel");
        Assert.True(pause.OnPause);
        Assert.Equal(0f, Time.timeScale);
        // Pausing stops time, mutes the helicopter, hides the HUD, stops the guns, selects
        // Continue and switches the mixer to its paused snapshot.
        Assert.True(Player.GetComponent<AudioSource>().mute);
        Assert.False(Get<Canvas>("HUDCanvas").enabled);
        Assert.False(Player.GetComponent<PlayerBullets>().enabled);
        Assert.Equal("Continue", Selected);
        Assert.Equal("Paused", pause.paused.audioMixer.activeSnapshot.name);

        Play("click Continue", "wait 0.05");
        Assert.False(pause.OnPause);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Player.GetComponent<PlayerBullets>().enabled);
        Assert.False(Player.GetComponent<AudioSource>().mute);

        Play("wait 1");
        Press("Cancel");
        // Restart needs the RestartYes confirmation; the reload counts one replay.
        Play("click Restart", "click RestartYes", "wait 0.05");
        Assert.Equal("Heli", Scene);
        Assert.Equal(1, ReplayCounter.replay);
        Assert.Equal(1f, Time.timeScale);

        Play("wait 1.5");
        Press("Cancel");
        // Quit also needs its confirmation, and reaching the menu resets the replay count.
        Play("click Quit", "click QuitYes", "wait 0.05");
        Assert.Equal("Main", Scene);
        Assert.Equal(0, ReplayCounter.replay);
    }

    [Fact]
    public void ClearingAMapShowsTheStageClearScreensSavesItsBestCarriesTheScoreOnAndExitOpensTheNextMap()
    {
        // Holding Fire1 for 31 s clears map 1.
        Play("load Heli", "hold Fire1", "wait 31");
        Assert.True(Get<Canvas>("WinCanvas").enabled);
        Assert.False(Get<Canvas>("HUDCanvas").enabled);
        Assert.False(Get<PauseManager>("MenuCanvas").enabled);
        // Exactly one interstitial ad is logged for the clear.
        Assert.Equal(1, Logged("Ad: interstitial"));
        Play("wait 3");
        // Three seconds later, time has stopped and the stage-clear panel has slid into place.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(Vector3.zero, GameObject.Find("StageClear").transform.localPosition);
        int score = ScoreManager.score;
        Assert.True(score > 0);

        GameStats stats = GameStats.Instance;
        Play("click Next", "wait 0.05");
        Assert.Equal("Heli2", Scene);
        // The stats object from map 1 must be the only one in the new scene.
        Assert.Same(stats, Object.FindObjectsOfType<GameStats>().Single());
        Assert.Equal(1, Saved("map1beat"));
        // The clear saves map 1 as beaten and its score as the best, and carries the score into
        // map 2.
        Assert.Equal(score, Saved("Heli"));
        Assert.Equal(score, ScoreManager.score);
        Assert.Equal(1, OneSittingCounter.clearedInARow);

        // The next map cleared with the shield up, then Exit: the menu has the map after it open.
        Play("wait 27.5", "click PlayerSheildIcon", "wait 5", "click Exit", "wait 2", "click Play", "wait 0.05");
        Assert.Equal("Main", Scene);
        Assert.True(Get<Button>("map3").enabled);
    }

    [Fact]
    public void ReplayCountsAReplayAndBreaksTheStreakAndALowerScoreKeepsTheStoredBest()
    {
        // With map 2 beaten too, the menu loads map 2's best, not map 1's.
        Save("map1beat", 1);
        Save("map2beat", 1);
        // A best of 999999 cannot be beaten, so it tests that a lower score never overwrites it.
        Save("Heli", 999999);
        OneSittingCounter.clearedInARow = 3;
        Play("load Main", "wait 2", "click Play", "click map1", "wait 0.05", "hold Fire1", "wait 33", "click Replay", "wait 0.05");
        Assert.Equal("Heli", Scene);
        Assert.Equal(1, ReplayCounter.replay);
        // Replay counts a replay and breaks the preset streak of 3.
        Assert.Equal(0, OneSittingCounter.clearedInARow);

        Play("wait 33", "click Next", "wait 0.05");
        Assert.Equal(0, OneSittingCounter.clearedInARow);
        // The stored best is still 999999.
        Assert.Equal(999999, Saved("Heli"));
    }

    [Fact]
    public void TheBunkerOpensAndTheRocketThatReachesBossFightFailsTheMission()
    {
        Play("load Heli4", "wait 0.05");
        Assert.True(Get<ParticleSystem>("BunkerLights").isPlaying);
        // Moving right for 0.4 s and then waiting to about 24.3 s opens the bunker doors in
        // opposite directions and raises the rocket above y = -5.
        Play("stick 1 0", "wait 0.4", "stick 0 0", "wait 23.8");
        Assert.True(GameObject.Find("polySurface1214").transform.localPosition.x < 0f);
        Assert.True(GameObject.Find("polySurface1215").transform.localPosition.x > 0f);
        Assert.True(GameObject.Find("SuperRocket").transform.position.y > -5f);
        Play("wait 4");
        Assert.True(Get<RocketLaunch>("SuperRocket").enabled);
        Play("wait 2");
        // About 6 s later the launched rocket fails the mission, and map 4 is not saved as beaten.
        Assert.True(Get<Canvas>("GameOverCanvas").enabled);
        Assert.False(Get<Canvas>("WinCanvas").enabled);
        Assert.Equal(0, Saved("map4beat"));
    }

    [Fact]
    public void ShootingTheRocketDownWinsEveryMapAndTheCutsceneLeadsToTheEnding()
    {
        Play("load Heli4", "hold Fire1", "wait 27");
        // Firing from the start brings the rocket down by 27 s, setting off the strong camera
        // shake.
        Assert.Null(GameObject.Find("SuperRocket"));
        Assert.True(Get<SuperShake>("CameraPersp").enabled);
        Play("wait 5.5");
        Assert.True(Get<Canvas>("WinCanvas").enabled);
        // Winning map 4 saves every map's flag as beaten.
        foreach (string flag in new[] { "map1beat", "map2beat", "map3beat", "map4beat" }) Assert.Equal(1, Saved(flag));

        Play("wait 3", "click Next", "wait 0.05");
        Assert.Equal("Cutscene", Scene);
        // Next plays the cutscene, which leads to the ending after 5 s.
        Play("wait 5");
        Assert.Equal("Ending", Scene);
    }

    [Fact]
    public void OnceMap4IsWonAFinishMarksEveryMapBeaten()
    {
        Save("map4beat", 1);
        Play("load Heli2", "hold Fire1", "wait 31");
        Assert.Equal(1, Saved("map1beat"));
        // With map 4 already won, finishing map 2 also saves maps 1 and 3 as beaten.
        Assert.Equal(1, Saved("map3beat"));
    }

    [Fact]
    public void LightsTextureLifetimesCleanUpStartFlagsAndTheOldBestScoreLabel()
    {
        Play("load Heli", "wait 1.5");
        Light sun = Get<Light>("Sun");
        // The sun is at 0.5 at 1.5 s and at 1.2 by 6.5 s.
        Assert.Equal(0.5f, sun.intensity, 2);
        Assert.True(Get<Light>("Spotlight").enabled);
        // The sea texture scrolls at half a unit per second of game time.
        Assert.Equal(Time.time * 0.5f, Get<Renderer>("Sea").material.mainTextureOffset.x, 3);
        Play("wait 5");
        Assert.Equal(1.2f, sun.intensity);

        // The missile's explosion prefab is placed away from everything. After 0.3 s its collider
        // is off and its light is dimming, and it is gone by 1.1 s.
        GameObject explosion = Spawn(Get<PlayerMissiles>("PlayerHeli").missile.GetComponent<HomingMissile>().ExplosivePrefab, new Vector3(40f, 0f, 0f));
        Play("wait 0.3");
        Assert.False(explosion.GetComponent<SphereCollider>().enabled);
        Assert.True(explosion.GetComponent<Light>().intensity < 2f);
        Play("wait 0.8");
        Assert.True(explosion == null);

        Play("click PlayerMissileIcon", "wait 0.1", "load Main");
        // The missile's explosion is still there in the step that loads the menu, since the scene
        // swaps at the end of the frame, and gone after the next frame.
        Assert.Equal(1, Count("Explosion(Clone)"));
        Play("wait 0.05");
        Assert.Equal(0, Count("Explosion(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("level1finished", 0));
        // Playing map 1 sets the level1finished flag, and the menu's old label starts at
        // "Score:0".
        Assert.Equal("Score:0", Get<GUIText>("HighScore").text);

        Get<HighScore>("HighScore").score = 300;
        Play("load Main", "wait 0.05");
        // A score of 300 set on the label's script must be stored under HighScore by the time the
        // reloaded menu has run a frame.
        Assert.Equal(300, PlayerPrefs.GetInt("HighScore", 0));
    }
}
