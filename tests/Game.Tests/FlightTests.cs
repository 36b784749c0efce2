/*
 * Flight and weapon checks on the first map through GameTest's Play commands. Each test holds or
 * clicks the inputs a player would: the stick, Fire1 and the missile, air-strike and shield icons.
 * It then reads positions, counts of projectile clones, ammunition labels and component flags
 * after set waits. Timings are measured from the load, and several ranges leave room for the frame
 * steps that the waits are cut into.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests : GameTest
{
    [Fact]
    public void TheStickSteersAndTiltsInsideTheScreenWhileTheLevelScrollsAndTheCameraFollows()
    {
        Play("load Heli", "wait 0.5", "stick -1 0.5", "wait 0.3");
        Transform heli = Player.transform;
        // After 0.3 s of stick input the helicopter must be tilted more than 5 degrees.
        Assert.True(Quaternion.Angle(heli.rotation, Quaternion.identity) > 5f);
        Play("wait 3.2");
        Vector3 onScreen = Get<Camera>("CameraBorder").WorldToViewportPoint(heli.position);
        // Held against the stick, it must stay between 85 % and 95 % of the border camera's
        // viewport width, still on screen.
        Assert.InRange(onScreen.x, 0.85f, 0.95f);
        // At 4.0 s from the load (0.5 + 0.3 + 3.2) a rig near z = 20 means the level scrolls about
        // 5 units a second.
        Assert.InRange(GameObject.Find("PlayerRig").transform.position.z, 19.5f, 20.5f);

        Transform aim = GameObject.Find("CameraAim").transform;
        Assert.True(Vector3.Distance(aim.position, heli.position) < 1f);
        // The aim point follows the helicopter to within 1 unit, the rig sits exactly on the aim
        // point, and the perspective camera looks at it to within 1 degree.
        Assert.Equal(aim.position, GameObject.Find("CameraRig").transform.position);
        Transform persp = GameObject.Find("CameraPersp").transform;
        Assert.True(Vector3.Angle(persp.forward, aim.position - persp.position) < 1f);

        Play("stick 0 0", "wait 2");
        // With the stick centred, 2 s is enough for the tilt to return exactly to upright.
        Assert.Equal(Quaternion.identity, heli.rotation);
    }

    [Fact]
    public void TheDeprecatedButtonSteeringMovesWhileADirectionIsHeld()
    {
        Play("load Heli", "wait 0.1");
        // The stick script is turned off so that only the button script moves the helicopter.
        Player.GetComponent<PlayerMovement>().enabled = false;
        PlayerMovement1 buttons = Player.AddComponent<PlayerMovement1>();
        buttons.active = true;
        buttons.Up();
        Play("wait 0.1");
        float z = Player.transform.localPosition.z;
        // Up moves toward negative local z, more than 1 unit in 0.1 s.
        Assert.True(z < -1f);
        buttons.UpStop();
        Play("wait 0.3");
        // After UpStop the position must stay the same to 2 decimal places.
        Assert.Equal(z, Player.transform.localPosition.z, 2);
    }

    [Fact]
    public void Fire1FiresEachGunAtItsRateWithFlashesAndSoundTheShotsHitAwakeUnitsAndThePlasmaRayHitsByItself()
    {
        // The ray reaches 10 ahead: the Launcher only once it is awake, at about 11.5 s.
        Play("load Heli", "wait 1");
        LineRenderer beam = Get<LineRenderer>("PlasmaGun");
        // The ray spans 10 units along z.
        Assert.Equal(10f, beam.GetPosition(1).z - beam.GetPosition(0).z, 3);
        Play("wait 11");
        Assert.True(Get<f_EnemyHealth>("Launcher").m_CurrentHealth < 80f);
        // At 12 s the ray ends at the Launcher, between z 68 and 70, instead of at its full 10
        // units.
        Assert.InRange(beam.GetPosition(1).z, 68f, 70f);

        Play("load Heli", "hold Fire1", "wait 0.02");
        // Holding Fire1 for a single frame fires two of each projectile, along with the muzzle
        // flash, the three sounds and the shell casings.
        Assert.Equal(2, Count("BulletHeli(Clone)"));
        Assert.Equal(2, Count("Laser(Clone)"));
        Assert.Equal(2, Count("PlasmaBall(Clone)"));
        Assert.True(Get<ParticleSystem>("MuzzleFlashF").isPlaying);
        foreach (string sound in new[] { "MuzzleFlashF", "LaserSound", "PlasmaSound" }) Assert.True(Get<AudioSource>(sound).isPlaying);
        Assert.True(Get<ParticleSystem>("Shells").isPlaying);

        Play("wait 0.98");
        // After about 1 s the ranges mean roughly 20 bullets and 5 each of lasers and plasma balls
        // a second, with slack for where the frames fall.
        Assert.InRange(Count("BulletHeli(Clone)"), 18, 22);
        Assert.InRange(Count("Laser(Clone)"), 4, 6);
        Assert.InRange(Count("PlasmaBall(Clone)"), 4, 6);

        Play("release Fire1", "wait 0.02");
        Assert.False(Get<ParticleSystem>("Shells").isPlaying);

        // The lasers and plasma balls cross the sleeping Launcher for nothing, and its armour
        // stops the bullets; once it wakes at about 11 s, they cost it health.
        Play("hold Fire1", "wait 9.6");
        f_EnemyHealth launcher = Get<f_EnemyHealth>("Launcher");
        // The clock since the reload is about 1.02 + 9.6 = 10.62 s here, so the Launcher is still
        // asleep and untouched. No helicopter bullet may be found beyond z = 69.
        Assert.Equal(80f, launcher.m_CurrentHealth);
        Assert.DoesNotContain(Object.FindObjectsOfType<SimpleBullet>(), b => b.name == "BulletHeli(Clone)" && b.transform.position.z > 69f);
        Play("wait 0.7");
        // At about 11.3 s it is awake and must have lost health.
        Assert.True(launcher.m_CurrentHealth < 80f);
    }

    [Fact]
    public void MissilesFireRightAndLeftInTurnHomeOnTheNearestEnemyAndRunOut()
    {
        Play("load Heli", "wait 9", "click PlayerMissileIcon", "wait 0.05");
        HomingMissile first = Object.FindObjectsOfType<HomingMissile>().Single();
        // The first missile leaves on the right of the helicopter and targets whichever
        // Enemy-tagged object is nearest to it at launch.
        Assert.True(first.transform.position.x > Player.transform.position.x);
        Assert.True(Get<AudioSource>("MissileSound").isPlaying);
        GameObject nearest = GameObject.FindGameObjectsWithTag("Enemy").OrderBy(e => (e.transform.position - first.transform.position).sqrMagnitude).First();
        Assert.Same(nearest.transform, first.Target);

        Play("wait 0.6");
        HomingMissile second = Object.FindObjectsOfType<HomingMissile>().Last();
        // The next, 0.6 s later, leaves on the left.
        Assert.True(second.transform.position.x < Player.transform.position.x);

        Play("wait 4");
        // After 4.65 s of firing the stock is empty: the count reads 0 in red, and the icon can no
        // longer be pressed.
        Assert.Equal("0", TextOf("MissileCount"));
        Assert.Equal(Color.red, Get<Text>("MissileCount").color);
        Assert.False(Get<Button>("PlayerMissileIcon").interactable);

        // One missile left, on a clock that runs down within a frame: only that one goes.
        PlayerMissiles missiles = Player.GetComponent<PlayerMissiles>();
        missiles.amount = 1;
        missiles.fireRate = 120f;
        Play("wait 0.05", "click PlayerMissileIcon", "wait 0.5");
        // Had the fast clock let a second shot go, the stock would not stop at 0 in one launch.
        Assert.Equal(0, missiles.amount);
        Assert.False(Get<Button>("PlayerMissileIcon").interactable);
    }

    [Fact]
    public void TheAirStrikeLaunchesAfterTheStartDelayWithAtMostFiveInStock()
    {
        Play("load Heli", "wait 0.1");
        // The flash plays from the start, before the strike can be used.
        Assert.True(Get<ParticleSystem>("SuperRocketFlash").isPlaying);
        Play("wait 1", "click PlayerExplosionIcon", "wait 0.05");
        // A click at 1.1 s is ignored, and the stock of 3 stays.
        Assert.Equal(0, Count("AirStrike(Clone)"));
        Assert.Equal("3", TextOf("RocketCount"));

        Play("wait 2", "click PlayerExplosionIcon", "click PlayerExplosionIcon", "wait 0.05");
        // Two clicks in the same step, at about 3.15 s, launch a single strike and take the stock
        // from 3 to 2.
        Assert.Equal(1, Count("AirStrike(Clone)"));
        Assert.Equal("2", TextOf("RocketCount"));
        // The screen flash component must be off after the launch.
        Assert.False(Get<SuperScreenFlash>("PlayerHeli").enabled);

        Get<PlayerSuperRocket>("PlayerHeli").amount = 9;
        Play("wait 0.05");
        // A stock of 9 is shown as 5.
        Assert.Equal("5", TextOf("RocketCount"));
    }

    [Fact]
    public void TheShieldStopsBulletsAndSpeedsUpForItsTimeThenGoesDown()
    {
        Play("load Heli", "wait 1", "click PlayerSheildIcon", "wait 0.5");
        PlayerMovement movement = Player.GetComponent<PlayerMovement>();
        Assert.True(Get<CapsuleCollider>("Sheild").enabled);
        Assert.False(Player.GetComponent<CapsuleCollider>().enabled);
        // While the shield is up, the shield collider replaces the helicopter's collider, movement
        // is faster than the normal 15, and the camera aim speed rises from 5 to 5 × 1.333 =
        // 6.665.
        Assert.True(movement.speed > 15f);
        Assert.True(Get<AudioSource>("SheildSound").isPlaying);
        Assert.Equal(5f * 1.333f, Get<CameraAim>("CameraAim").speed, 3);
        Assert.Equal("2", TextOf("SheildCount"));

        // An enemy bullet spawned 2 units ahead must be destroyed within a frame, setting off the
        // shield flash and leaving health at 100.
        Spawn(Get<Turret>("Turret").projectile, Player.transform.position + new Vector3(0f, 0f, 2f));
        Play("wait 0.02");
        Assert.Equal(0, Count("EnemyBullet(Clone)"));
        Assert.True(Get<SheildHitFlash>("Sheild").enabled);
        Assert.Equal(100f, Player.GetComponent<PlayerHealth>().m_CurrentHealth);

        // At about 5.1 s after the click, everything is back to normal and the shield-off sound
        // plays.
        Play("wait 4.6");
        Assert.False(Get<CapsuleCollider>("Sheild").enabled);
        Assert.True(Player.GetComponent<CapsuleCollider>().enabled);
        Assert.Equal(15f, movement.speed);
        Assert.True(Get<AudioSource>("SheildSoundOff").isPlaying);
        Assert.Equal(5f, Get<CameraAim>("CameraAim").speed, 3);
    }
}
