/*
 * Drives the menu scenes through a scripted timeline of loads, waits, clicks and presses, then
 * checks scene names, on-screen text, focus, saved values and logged calls. Each test starts from
 * the values it saves and, where it matters, from network state, so the outcomes trace straight
 * back to those inputs. Timing checks are placed just before and just after a threshold, so each
 * one pins down when something happens as well as whether it happens.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartUpSignsInThenGoesToTheMenuOrToTheEndingOnceMap4IsBeaten()
    {
        // The sign-in message is read 0.1 s in; the further 7 s wait, 7.1 s in total, is what
        // moves the warning screen on to the next scene.
        Play("load StartWarning", "wait 0.1");
        Assert.Equal("Logged in!", TextOf("GPGMsg"));
        Play("wait 7");
        Assert.Equal("Main", Scene);

        // With map4beat saved, the same 7.1 s start-up ends in the Ending scene instead of Main.
        Save("map4beat", 1);
        Play("load StartWarning", "wait 7.1");
        Assert.Equal("Ending", Scene);
    }

    [Fact]
    public void SignInFailsWithoutNetwork()
    {
        Play("net off", "load StartWarning", "wait 0.1");
        Assert.Equal("Login failed!", TextOf("GPGMsg"));
    }

    [Fact]
    public void MainMenuFocusCancelPreviewsDelayedButtonsFadingTextAndQuit()
    {
        // At 0.2 s the title is fully transparent. At 1.0 s the Play button does not exist yet and
        // the close overlay is off. By 2.2 s Play has focus, the overlay is on and the title is
        // between half and full opacity.
        Play("load Main", "wait 0.2");
        Assert.Equal(0f, Get<Text>("Title").color.a);
        Play("wait 0.8");
        Assert.Null(GameObject.Find("Play"));
        Assert.False(Get<Image>("CloseMenus").enabled);
        Play("wait 1.2");
        Assert.Equal("Play", Selected);
        Assert.True(Get<Image>("CloseMenus").enabled);
        // The overlay only takes clicks where its alpha is at least 0.1.
        Assert.Equal(0.1f, Get<Image>("CloseMenus").alphaHitTestMinimumThreshold);
        Assert.InRange(Get<Text>("Title").color.a, 0.5f, 1f);

        Play("click Play", "wait 0.05");
        Assert.Equal("map1", Selected);
        Assert.True(Get<Image>("LevelScreen").enabled);
        Play("click Info", "wait 0.05");
        Assert.False(Get<Image>("LevelScreen").enabled);

        // One Cancel press is expected to close both dialogs, give focus back to Play and start
        // the cancel sound.
        Press("Cancel");
        Assert.Null(GameObject.Find("PlayDialog"));
        Assert.Null(GameObject.Find("InfoDialog"));
        Assert.Equal("Play", Selected);
        Assert.True(Get<MainMenuManager>("MenuCanvas").cancelSound.isPlaying);

        // Clicking the title must not take focus away from Play.
        Play("click Title", "wait 0.05");
        Assert.Equal("Play", Selected);

        Play("click QuitGame", "click Yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void MapsUnlockFromSavedFlagsAndTheChosenMapLoads()
    {
        // Only map1beat is saved, so map2 opens while map3 stays disabled and grey; the Heli value
        // supplies the level 1 score line.
        Save("map1beat", 1);
        Save("Heli", 1234);
        Play("load Main", "wait 2", "click Play", "wait 0.05");
        Assert.True(Get<Button>("map2").enabled);
        Assert.False(Get<Button>("map3").enabled);
        Assert.Equal(Color.gray, Get<Text>("map3").color);
        Assert.False(Get<Text>("continued").enabled);
        Assert.Equal("LEVEL 1 SCORE: 1234", TextOf("HStext"));

        // Clicking the locked map3 must not start a load, while clicking map2 does, and the scene
        // becomes Heli2 by 0.02 s later.
        Play("click map3");
        Assert.False(Get<LevelLoader>("Play").loaded);
        Play("click map2");
        Assert.True(Get<LevelLoader>("Play").loaded);
        Play("wait 0.02");
        Assert.Equal("Heli2", Scene);
    }

    [Fact]
    public void AfterMap4EveryMapIsOpenAndTheEndingShowsContinuedTheLocalBestAndTheCutsceneButton()
    {
        foreach (string flag in new[] { "map1beat", "map2beat", "map3beat", "map4beat" }) Save(flag, 1);
        Save("Heli4", 777);
        Play("load Ending", "wait 2", "click Play", "wait 0.05");
        Assert.True(Get<Button>("map4").enabled);
        Assert.True(Get<Text>("continued").enabled);
        Assert.Equal("LOCAL HIGHSCORE: 777", TextOf("HStext"));

        Play("click Cutscene", "wait 0.02");
        Assert.Equal("Cutscene", Scene);
    }

    [Fact]
    public void SettingsSetTheMixerMuteAtTheBottomAreSavedAndRestoredAndSetTheResolution()
    {
        // Worked values: sfx slider -4 gives -12 on the mixer, muting music puts it at -50, and
        // resolution slider 6 gives 1080p.
        Play("load Main", "wait 2", "click Settings", "slide AudioSlider -4", "click MusicMute", "slide ResSlider 6", "wait 0.05");
        AudioMixer mixer = Get<MixLevels>("AudioManager").masterMixer;
        Assert.True(mixer.GetFloat("sfxVol", out float sfx) && sfx == -12f);
        Assert.True(mixer.GetFloat("musicVol", out float music) && music == -50f);
        Assert.Equal(1080, Screen.height);
        Assert.Equal("Res: 1080p", TextOf("ResValue"));

        // Loading the menu again checks that the sfx level was stored and applied again.
        Play("load Main", "wait 0.05");
        Assert.True(Get<MixLevels>("AudioManager").masterMixer.GetFloat("sfxVol", out sfx) && sfx == -12f);
    }

    [Fact]
    public void AdsShowABannerTheInterstitialAfter8SecondsAndTheNoInternetNotice()
    {
        // Waiting 7.9 s and then 8.1 s brackets the 8-second interstitial delay.
        Play("load Main", "wait 7.9");
        Assert.Equal(2, Logged("shown, 320x50 at Bottom"));
        // The second banner takes the first one's place.
        Assert.Equal(1, Logged("BANNER_AD_UNIT_ID destroyed"));
        Assert.Equal(0, Logged("Ad: interstitial"));
        Assert.Null(GameObject.Find("NoInet"));
        Play("wait 0.2");
        Assert.Equal(1, Logged("Ad: interstitial"));

        // Offline, the test expects the same counts as after the online run, and the no-internet
        // notice appears.
        Play("net off", "load Main", "wait 9");
        Assert.Equal(2, Logged("shown, 320x50 at Bottom"));
        Assert.Equal(1, Logged("Ad: interstitial"));
        Assert.NotNull(GameObject.Find("NoInet"));
    }

    [Fact]
    public void TheMap4BestIsReportedWhenSignedInAndTheLeaderboardOpensHalfASecondAfterItsButton()
    {
        Save("Heli4", 5000);
        // Cutscene is loaded without going through StartWarning first, so no sign-in has happened
        // and reporting fails.
        Play("load Cutscene", "wait 0.05");
        Assert.Equal("Scores failed to update!", TextOf("GPGMsg"));

        Play("load StartWarning", "wait 0.05", "load Cutscene", "wait 0.05");
        Assert.Equal("Scores updated!", TextOf("GPGMsg"));
        Assert.Equal(1, Logged("score 5000 reported to YOUR_LEADERBOARD_ID"));

        // The checks at 0.4 s and 0.6 s bracket the half-second delay before the leaderboard
        // opens.
        Play("load Main", "wait 2", "click Leaderboard", "wait 0.4");
        Assert.Equal(0, Logged("leaderboard YOUR_LEADERBOARD_ID"));
        Play("wait 0.2");
        Assert.Equal(1, Logged("leaderboard YOUR_LEADERBOARD_ID"));
    }
}
