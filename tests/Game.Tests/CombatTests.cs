/*
 * Combat checks on the first map, driven through GameTest's Play commands on a freshly reset
 * engine, so each test's clock starts at the load. The tests let the level run until an event
 * falls due, such as the Gatling waking or a pick-up landing. They then read health, tags,
 * counters and canvases to see how damage, death, the failed screens, unit wake-ups, scoring and
 * pick-ups follow from it. Where waiting would take too long, they write a value straight into a
 * component: health, an activation flag or a damage multiplier. They then play a few frames to see
 * how the game reacts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : GameTest
{
    [Fact]
    public void TheGatlingsBulletsCostHealthWithFlashesAndAtZeroTheHelicopterSpinsDownAndExplodes()
    {
        // The Gatling wakes at about 5.4 s; its first bullet lands at 5.8 s, and the next at 6.1 s.
        Play("load Heli", "wait 5.85");
        PlayerHealth health = Player.GetComponent<PlayerHealth>();
        // With the wait ending between the first and second bullet, one hit is expected to take
        // the helicopter from 100 to 98, and the slider must mirror the same value.
        Assert.Equal(98f, health.m_CurrentHealth);
        Assert.Equal(98f, Get<Slider>("HealthSlider").value);
        Assert.True(Player.GetComponent<HitFlash>().enabled);
        Assert.True(Get<Image>("DamageImage").color.a > 0f);

        // Health is written directly rather than earned through hits; 0.3 s later the smoke and
        // fire effects are expected to be running at this level.
        health.m_CurrentHealth = 27f;
        Play("wait 0.3");
        Assert.True(Get<ParticleSystem>("PlayerSmoke").isPlaying);
        Assert.True(Get<ParticleSystem>("PlayerFire").isPlaying);

        // At 1 health the next Gatling bullet, due within the 0.8 s wait at roughly 0.3 s spacing,
        // must kill.
        health.m_CurrentHealth = 1f;
        Play("wait 0.8");
        Assert.True(health.m_dead);
        Assert.False(Get<Canvas>("HUDCanvas").enabled);
        // Sinking below -0.5 and tilting more than 5 degrees from upright is how the test sees the
        // spin-down before the explosion.
        Assert.True(Player.transform.position.y < -0.5f);
        Assert.True(Quaternion.Angle(Player.transform.rotation, Quaternion.identity) > 5f);

        // By 0.9 s later the helicopter object is gone, exactly one explosion clone exists, and
        // the camera shake and game-over canvas are on.
        Play("wait 0.9");
        Assert.Null(Player);
        Assert.Equal(1, Count("HeliExplosion(Clone)"));
        Assert.True(Get<ExplodeShake>("CameraPersp").enabled);
        Assert.True(Get<Canvas>("GameOverCanvas").enabled);
    }

    [Fact]
    public void GroundContactKillsAtOnceAndEnemyContactCostsItsShareOfHealth()
    {
        Play("load Heli", "wait 1");
        // Dropping y to -9 puts the helicopter into the ground; a single 0.02 s frame must be
        // enough to destroy it.
        Player.transform.position = new Vector3(0f, -9f, Player.transform.position.z);
        Play("wait 0.02");
        Assert.Null(Player);
        Assert.True(Get<Canvas>("GameOverCanvas").enabled);

        Play("load Heli", "wait 1");
        GameObject turret = GameObject.Find("Turret");
        // The turret is woken by hand and its multiplier set before it is moved, so the contact
        // happens with both already in effect.
        turret.GetComponent<UnitOnScreen>().active = true;
        turret.GetComponent<PlayerDamageMultiplier>().dmgMult = 0.25f;
        Play("wait 0.02");
        turret.transform.position = Player.transform.position;
        Play("wait 0.02");
        // A multiplier of 0.25 is expected to cost a quarter of the full 100: 100 - 25 = 75.
        Assert.Equal(75f, Player.GetComponent<PlayerHealth>().m_CurrentHealth);
        Assert.True(PlayerHealth.kamikadze);
    }

    [Fact]
    public void FailedScreensSlideInTimeStopsRetryReloadsAndCountsAReplayExitGoesToTheMenu()
    {
        Play("load Heli", "wait 1");
        Player.GetComponent<PlayerHealth>().DeadExplode();
        // Half a second after the explosion time still runs; by 1.1 s it is stopped and Retry
        // holds the selection.
        Play("wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Play("wait 0.6");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Retry", Selected);
        Play("wait 1");
        // After another second both panels must sit at their parent's origin, the place they slide
        // to.
        Assert.Equal(Vector3.zero, GameObject.Find("MissionFailed").transform.localPosition);
        Assert.Equal(Vector3.zero, GameObject.Find("GameOverScreen").transform.localPosition);

        Play("click Retry", "wait 0.05");
        Assert.Equal("Heli", Scene);
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Player);
        // The reload counts one replay, and the replay label shows it.
        Assert.Equal("1 REPLAYS", TextOf("Replays"));

        Player.GetComponent<PlayerHealth>().DeadExplode();
        GameOverManager over = Get<GameOverManager>("GameOverCanvas");
        // GameOverExit is clicked in the same step as the wait, so the time scale and the unpaused
        // mixer snapshot are checked before the scene swap. The swap lands on the next frame.
        Play("wait 1.1", "click GameOverExit");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Unpaused", over.unpaused.audioMixer.activeSnapshot.name);
        Play("wait 0.05");
        Assert.Equal("Main", Scene);
        // Leaving for the menu resets the replay count to 0.
        Assert.Equal(0, ReplayCounter.replay);
    }

    [Fact]
    public void ExitAfterFailingGoesToTheEndingOnceMap4IsBeaten()
    {
        // The flag is written through the encrypted store, as the game would read it.
        Save("map4beat", 1);
        Play("load Heli", "wait 1");
        Player.GetComponent<PlayerHealth>().DeadExplode();
        // Exit is clicked only 0.1 s after death, so it must respond before the failed screens
        // have finished appearing.
        Play("wait 0.1", "click GameOverExit", "wait 0.05");
        Assert.Equal("Ending", Scene);
    }

    [Fact]
    public void UnitsWakeOnActivateTurretsAimAndFireMoversStartDronesDiveAndDestroyRemovesUnits()
    {
        Play("load Heli", "wait 5");
        // At 5 s the Gatling is still asleep and untagged; by 6 s it carries the Enemy tag and
        // aims at the player.
        Assert.Equal("Untagged", GameObject.Find("Gatling").tag);
        Assert.False(Get<Turret>("Gatling").active);
        Play("wait 1");
        Assert.Equal("Enemy", GameObject.Find("Gatling").tag);
        Assert.True(Get<Turret>("Gatling").active);
        Assert.Same(Player.transform, Get<Turret>("Gatling").Target);
        // Within 5 degrees of the main camera's rotation means the unit's health bar is turned to
        // face the camera.
        Assert.True(Quaternion.Angle(Camera.main.transform.rotation, GameObject.Find("HealthCanvas").transform.rotation) < 5f);
        Play("wait 2");
        // The spool takes a shot out of each sixth of a turn, so no more than that and a frame's
        // 3 degrees is left.
        Assert.InRange(Get<Rotate>("Barrels").totalRotation, 0.1f, 63f);
        Assert.True(Get<Rotate>("Barrels").running);
        Assert.True(Player.GetComponent<PlayerHealth>().m_CurrentHealth < 100f);

        // At 12 s the Gatling has left the scene without being shot, so the kill counter must
        // still read 0: removal is not a kill.
        Play("wait 4");
        Assert.Null(GameObject.Find("Gatling"));
        Assert.Equal("0 KILLS", TextOf("KillCount"));
        Assert.True(Get<Turret2>("Launcher").active);
        Assert.True(Get<AudioSource>("SoundZone").isPlaying);
        // The Plane, starting further left, must have moved past x = -40 by now.
        Assert.True(GameObject.Find("Plane").transform.position.x > -40f);

        Play("wait 2.5");
        Assert.True(Get<Drone>("Drone").enabled);
        Assert.True(GameObject.Find("Drone").transform.position.z < 83f);
        float health = Player.GetComponent<PlayerHealth>().m_CurrentHealth;
        Play("wait 1.5");
        Assert.Null(GameObject.Find("Drone"));
        // The drone's dive and removal must cost exactly 15 health, measured against the value
        // just before it arrives.
        Assert.Equal(health - 15f, Player.GetComponent<PlayerHealth>().m_CurrentHealth);

        Play("wait 3");
        Assert.True(GameObject.Find("Mover").transform.position.x > -14f);
        Play("wait 2");
        // The Mover, Flyer and FinalBoss are checked at 19 s, 21 s and 25 s from the load.
        Assert.True(Get<FlyingEnemyMovement>("Flyer").enabled);
        Play("wait 4");
        Assert.True(Get<Rotate>("FinalBoss").enabled);
    }

    [Fact]
    public void KillsAddScoreKillsAndCombo()
    {
        // A missile is fired at 9 s, when the Gatling is awake; 0.8 s later it must be destroyed
        // and counted.
        Play("load Heli", "wait 9", "click PlayerMissileIcon", "wait 0.8");
        Assert.Null(GameObject.Find("Gatling"));
        Assert.Equal("1 KILLS", TextOf("KillCount"));
        Assert.Equal(1, Combo.ComboMultiplier);
        // The first kill sets the multiplier to 1 but keeps the combo label hidden; the label
        // shows only from x2.
        Assert.False(Get<Text>("ComboCounter").enabled);
        // The dead Gatling drops one Add5k pick-up.
        Assert.Equal(1, Count("Add5k(Clone)"));
        Assert.True(ScoreManager.score >= 100);

        Play("wait 0.7");
        Assert.Null(GameObject.Find("Turret"));
        // A second kill 0.7 s later, while the combo is still live, raises it to x2.
        Assert.Equal(2, Combo.ComboMultiplier);
        Assert.Equal("x2", TextOf("ComboCounter"));
        // The missiles go on to the Launcher at 11 s; the combo ends 2 s after that last kill.
        Play("wait 4");
        Assert.Equal(0, Combo.ComboMultiplier);
        Assert.False(Get<Text>("ComboCounter").enabled);
    }

    [Fact]
    public void TheLauncherFiresMissilesThatWanderAndExplode()
    {
        Play("load Heli", "wait 1");
        Get<UnitOnScreen>("Launcher").active = true;
        Play("wait 0.05");
        // Single() also proves that waking the Launcher fires exactly one missile within the first
        // 0.05 s.
        UnguidedMissile missile = Object.FindObjectsOfType<UnguidedMissile>().Single();
        Vector3 start = missile.transform.position;
        Assert.InRange(start.z, 67f, 68.5f);
        Play("wait 0.5");
        Assert.True(Vector3.Distance(start, missile.transform.position) > 1f);
        // Its 2 s lifetime runs on the frames' time, not on a fixed step a frame.
        Play("wait 1.3");
        // The missile has lived about 0.05 + 0.5 + 1.3 = 1.85 s here and 2.15 s after the next
        // wait. The test compares with == null because it still holds the reference, and only the
        // engine's equality reports a destroyed object as null.
        Assert.False(missile == null);
        Play("wait 0.3");
        Assert.True(missile == null);
        Assert.Equal(1, Count("Explosion(Clone)"));
    }

    [Fact]
    public void PickUpsGiveScoreMissilesAirStrikeHealthAndShieldWithTheirFlashesAndExpire()
    {
        Play("load Heli", "wait 1");
        PlayerHealth health = Player.GetComponent<PlayerHealth>();
        health.m_CurrentHealth = 40f;
        PowerupHitFlash flash = Player.GetComponent<PowerupHitFlash>();
        // Each unit's first death drop is placed on the player, one per frame, so every pick-up is
        // collected on its own. Each one must set off the power-up flash and leave no clone
        // behind.
        foreach (string unit in new[] { "Gatling", "Turret", "Launcher", "Mover", "Flyer", "BOSS" })
        {
            GameObject pickUp = Get<f_EnemyHealth>(unit).DeadSpawns[0];
            Spawn(pickUp, Player.transform.position);
            Play("wait 0.02");
            Assert.True(flash.enabled);
            Assert.Equal(0, Count(pickUp.name + "(Clone)"));
        }
        // Totals after all six pick-ups. Health going from the preset 40 to 90 means the health
        // pick-ups added 50.
        Assert.Equal(15000, ScoreManager.score);
        Assert.Equal(30, Player.GetComponent<PlayerMissiles>().amount);
        Assert.Equal(4, Player.GetComponent<PlayerSuperRocket>().amount);
        Assert.Equal(4, Player.GetComponent<PlayerSheild>().amount);
        Assert.Equal(90f, health.m_CurrentHealth);
        // The flash keeps the colour of the last pick-up collected.
        Assert.Equal(new Color(1f, 0.1f, 0f, 1f), flash.hitColor);

        // A pick-up placed far from the player is not collected. It is expected to settle between
        // y 0 and 1 and turn, and to be gone about 12 s after spawning.
        GameObject far = Spawn(Get<f_EnemyHealth>("Gatling").DeadSpawns[0], new Vector3(30f, 0f, 100f));
        Play("wait 1");
        Assert.InRange(far.transform.position.y, 0f, 1f);
        Assert.NotEqual(Quaternion.identity, far.transform.rotation);
        Play("wait 11.1");
        Assert.True(far == null);
    }

    [Fact]
    public void PickUpsAreIgnoredWhileThePlayerIsDead()
    {
        Play("load Heli", "wait 1");
        // With the dead flag set, the Add5k pick-up on the player must add no score and stay in
        // the scene.
        Player.GetComponent<PlayerHealth>().m_dead = true;
        Spawn(Get<f_EnemyHealth>("Gatling").DeadSpawns[0], Player.transform.position);
        Play("wait 0.05");
        Assert.Equal(0, ScoreManager.score);
        Assert.Equal(1, Count("Add5k(Clone)"));
    }
}
