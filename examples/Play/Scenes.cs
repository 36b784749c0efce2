// The scenes the scripts name, built in code from the game's own classes, as the engine's scene
// files would hold them. Missing art is a blank placeholder: no meshes or textures, only components.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
    /// <summary>Registers every scene, in build order.</summary>
    public static void Register()
    {
        Engine.AddScene("StartWarning", StartWarning);
        Engine.AddScene("Main", () => Menu(false));
        // Each level gets its own name and the scene that follows it: Heli goes to Heli2, and so
        // on, until Heli4 goes to Cutscene.
        Engine.AddScene("Heli", () => Level("Heli", "Heli2"));
        Engine.AddScene("Heli2", () => Level("Heli2", "Heli3"));
        Engine.AddScene("Heli3", () => Level("Heli3", "Heli4"));
        Engine.AddScene("Heli4", () => Level("Heli4", "Cutscene"));
        Engine.AddScene("Cutscene", Cutscene);
        Engine.AddScene("Ending", () => Menu(true));
    }

    // ---- building blocks ----

    static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject go = new GameObject(name);
        // Passing false keeps the local values, and a null parent puts the object at the root. The
        // next line then sets x, y and z relative to the parent.
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static Text Label(string name, Transform parent, string text)
    {
        // Labels get only their text; no font or size is set.
        Text t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Click(string name, Transform parent, UnityAction onClick)
    {
        // Every button gets an Image. CloseMenus later disables its Image to hide it.
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        b.onClick.AddListener(onClick);
        return b;
    }

    static Slider Slide(string name, Transform parent, float min, float max, float value)
    {
        Slider s = Make(name, parent).AddComponent<Slider>();
        // The range is set before the value because a Slider clamps its value to the range. With
        // the default 0..1 range, setting the value 100 first would leave it at 1 even after
        // maxValue became 100.
        s.minValue = min;
        s.maxValue = max;
        s.value = value;
        return s;
    }

    static ParticleSystem Particles(string name, Transform parent, float duration = 1f)
    {
        ParticleSystem p = Make(name, parent).AddComponent<ParticleSystem>();
        // The MainModule copy still writes through to the particle system, so setting duration on
        // it changes the system.
        ParticleSystem.MainModule main = p.main;
        main.duration = duration;
        return p;
    }

    static T Collide<T>(GameObject go, string tag) where T : Collider
    {
        // The tag goes on the object, and the collider added after it belongs to that same object.
        go.tag = tag;
        return go.AddComponent<T>();
    }

    static AudioSource Sound(string name, Transform parent = null) { return Make(name, parent).AddComponent<AudioSource>(); }

    static AudioMixerSnapshot[] Snapshots()
    {
        // Both snapshots share one mixer named Master. Index 0 is Paused and index 1 is Unpaused;
        // Level assigns them by these positions.
        AudioMixer mixer = new AudioMixer { name = "Master" };
        return new[] { new AudioMixerSnapshot { name = "Paused", audioMixer = mixer }, new AudioMixerSnapshot { name = "Unpaused", audioMixer = mixer } };
    }

    static void Ads()
    {
        Make("AdManager").AddComponent<AdManager>();
        // NoInet is made at the root with no Canvas above it, so OnScreen treats it as on screen
        // whenever it is enabled.
        Label("NoInet", null, "No internet connection");
    }

    static GPGManager Leaderboard()
    {
        GPGManager gpg = Make("GPGManager").AddComponent<GPGManager>();
        // The leaderboard's msg label starts empty, so Show does not list it until something
        // writes text into it.
        gpg.msg = Label("GPGMsg", null, "");
        return gpg;
    }

    // ---- StartWarning and Cutscene ----

    static void StartWarning()
    {
        // The warning scene holds a canvas with the warning, a leaderboard and a LoadEnding whose
        // delay is left unset here.
        Canvas canvas = Make("Canvas").AddComponent<Canvas>();
        Label("Warning", canvas.transform, "WARNING: this game contains flashing lights");
        Leaderboard();
        Make("LoadEnding").AddComponent<LoadEnding>();
    }

    static void Cutscene()
    {
        Canvas canvas = Make("Canvas").AddComponent<Canvas>();
        Label("Story", canvas.transform, "The rocket is down. The war is over.");
        Make("OnLevelLoadCleanUp").AddComponent<OnLevelLoadCleanUp>();
        Leaderboard();
        // Unlike in StartWarning, the cutscene's LoadEnding has delayLoading set to 5 seconds.
        Make("LoadEnding").AddComponent<LoadEnding>().delayLoading = 5f;
    }

    // ---- Main and Ending: the menu ----

    static void Menu(bool ending)
    {
        GameObject events = Make("EventSystem");
        // The EventSystem and UIReturnFocusOnClick sit on the same object.
        events.AddComponent<EventSystem>();
        events.AddComponent<UIReturnFocusOnClick>();
        Ads();
        Make("GameCompletionManager").AddComponent<GameCompletionManager>();
        Make("SaveManager").AddComponent<SaveManager>();
        Make("OnLevelLoadCleanUp").AddComponent<OnLevelLoadCleanUp>();
        GameObject old = Make("HighScore");
        // HighScore shares its object with a GUIText, which Show lists separately from UI texts.
        old.AddComponent<GUIText>();
        old.AddComponent<HighScore>();
        GPGManager gpg = Leaderboard();
        MixLevels mix = Make("AudioManager").AddComponent<MixLevels>();
        // This mixer is new and separate from the one Snapshots creates.
        mix.masterMixer = new AudioMixer { name = "Master" };

        GameObject canvas = Make("MenuCanvas");
        canvas.AddComponent<Canvas>();
        MainMenuManager menu = canvas.AddComponent<MainMenuManager>();
        menu.menuDelay = 1.5f;
        menu.clickSound = Sound("ClickSound", canvas.transform);
        menu.cancelSound = Sound("CancelSound", canvas.transform);
        Transform c = canvas.transform;
        Make("MenuBackground", c).AddComponent<Image>();
        // Main shows "PRESS PLAY" under the name Title; Ending shows "THE END" under the name
        // EndingText.
        Text titleText = Label(ending ? "EndingText" : "Title", c, ending ? "THE END" : "PRESS PLAY");
        TextAlpha title = titleText.gameObject.AddComponent<TextAlpha>();
        title.alpha = 1f;
        title.fadeinSpeed = 1f;
        title.delayFadein = 0.5f;
        title.fadeoutSpeed = 0.5f;
        title.delayFadeout = 4f;
        // The text and TextAlpha.color both start as white with alpha 0. Because that is not
        // Color.white, Show prints the colour next to the title.
        title.color = titleText.color = new Color(1f, 1f, 1f, 0f);

        // All the dialogs are created active. The lambdas below capture them so they can be shown
        // and hidden later.
        GameObject play = Make("PlayDialog", c);
        GameObject info = Make("InfoDialog", c);
        Label("InfoText", info.transform, "Fly with the stick, Fire1 shoots, the icons fire missiles, shield and air strike.");
        GameObject settings = Make("SettingsBackground", c);
        GameObject quit = Make("QuitDialog", c);
        Click("Yes", quit.transform, menu.Quit);
        Click("No", quit.transform, () => quit.SetActive(false));

        // The mobile back button: shown after a delay, it closes the dialogs.
        Button close = Click("CloseMenus", c, () => { info.SetActive(false); settings.SetActive(false); quit.SetActive(false); });
        close.GetComponent<Image>().enabled = false;
        close.gameObject.AddComponent<MobileButtonsDelay>();
        close.gameObject.AddComponent<ButtonAlphaShape>();

        GameObject frame = Make("MenuFrame", c);
        Button[] maps = new Button[4];
        GameObject[] screens = new GameObject[4];
        // best is only assigned further down, after the loop. The Play lambda reads the captured
        // variable when clicked, so by then it, screens and maps are all filled.
        Text best = null;
        Button playButton = Click("Play", frame.transform, () =>
        {
            menu.ClickPlay();
            play.SetActive(true);
            foreach (GameObject s in screens) s.SetActive(true);
            best.gameObject.SetActive(true);
            // Selecting map1 after Play gives the selection a starting point among the map
            // buttons.
            maps[0].Select();
        });
        // The LevelLoader sits on the Play button, and its methods become the map and Cutscene
        // buttons' actions.
        LevelLoader loader = playButton.gameObject.AddComponent<LevelLoader>();
        Click("Settings", frame.transform, () => settings.SetActive(true));
        Click("Info", frame.transform, () => info.SetActive(true));
        Click("Leaderboard", frame.transform, gpg.ShowLeaderboardDelay);
        Click("QuitGame", frame.transform, () => quit.SetActive(true));

        // loads[i] is bound to the button "map" + (i + 1), so map1 calls LoadLevel1 and map4 calls
        // LoadLevel4.
        UnityAction[] loads = { loader.LoadLevel1, loader.LoadLevel2, loader.LoadLevel3, loader.LoadLevel4 };
        for (int i = 0; i < 4; i++)
        {
            // This yields the names LevelScreen, LevelScreen2, LevelScreen3 and LevelScreen4.
            screens[i] = Make(i == 0 ? "LevelScreen" : "LevelScreen" + (i + 1), play.transform);
            Image preview = screens[i].AddComponent<Image>();
            // The preview Image starts disabled; the map's LevelScreenshot holds a reference to
            // it.
            preview.enabled = false;
            maps[i] = Click("map" + (i + 1), play.transform, loads[i]);
            maps[i].gameObject.AddComponent<Text>().text = "MAP " + (i + 1);
            maps[i].gameObject.AddComponent<LevelScreenshot>().screenshot = preview;
        }
        // The Cutscene button exists only in the Ending menu.
        if (ending) Click("Cutscene", play.transform, loader.LoadCutscene);
        best = Label("HStext", play.transform, "");
        best.gameObject.AddComponent<ScoreManager>();
        Label("continued", play.transform, "TO BE CONTINUED...");

        // Each volume slider runs from -8 to 0 and starts at 0. The listener is added only after
        // Slide has set the value, so building the scene does not call SetSfxLvl.
        Slider sfx = Slide("AudioSlider", settings.transform, -8f, 0f, 0f);
        sfx.onValueChanged.AddListener(mix.SetSfxLvl);
        Slider music = Slide("MusicSlider", settings.transform, -8f, 0f, 0f);
        music.onValueChanged.AddListener(mix.SetMusicLvl);
        // The mute buttons drop their slider to the bottom.
        Click("AudioMute", settings.transform, () => sfx.value = -8f).gameObject.AddComponent<AudioTouchButtonsPersistance>();
        Click("MusicMute", settings.transform, () => music.value = -8f).gameObject.AddComponent<MusicTouchButtonsPersistance>();
        Label("ResValue", settings.transform, "");
        // The resolution slider runs from 0 to 6. It starts at 0 before ChangeResolution is
        // attached, so that first value is not passed on.
        Slider res = Slide("ResSlider", settings.transform, 0f, 6f, 0f);
        PerformanceManager performance = res.gameObject.AddComponent<PerformanceManager>();
        res.onValueChanged.AddListener(performance.ChangeResolution);
    }

    // ---- the levels: Heli to Heli4 ----

    static GameObject Prefab(GameObject root) { return Engine.Prefab(root); }

    static GameObject Effect(string name, string tag, float damage, float radius, float colliderTime, float lifetime)
    {
        // One blast carries the same damage on both ProjectileBase and ExplosionDamage. Its
        // particle duration equals its lifetime. For Explosion, that means 30 damage in a radius
        // of 3, a collider for 0.2 s and an object for 1 s.
        GameObject go = Make(name);
        Collide<SphereCollider>(go, tag).radius = radius;
        go.AddComponent<ProjectileBase>().Damage = damage;
        go.AddComponent<ExplosionDamage>().Damage = damage;
        go.AddComponent<ColliderDisable>().collLifetime = colliderTime;
        go.AddComponent<InstanceLifetime>().Lifetime = lifetime;
        ParticleSystem.MainModule main = go.AddComponent<ParticleSystem>().main;
        main.duration = lifetime;
        go.AddComponent<Light>().intensity = 2f;
        go.AddComponent<LightOff>().dimmValue = 2f;
        return Prefab(go);
    }

    static GameObject Shot(string name, string tag, float speed, float damage, float lifetime, string unitTag)
    {
        // Shot does not call Prefab itself, so callers can add components before turning it into a
        // prefab, as Level does for Laser and PlasmaBall.
        GameObject go = Make(name);
        Collide<SphereCollider>(go, tag).radius = 0.3f;
        SimpleBullet bullet = go.AddComponent<SimpleBullet>();
        bullet.Speed = speed;
        bullet.Damage = damage;
        bullet.Lifetime = lifetime;
        bullet.AssignedUnitTag = unitTag;
        bullet.trail = new[] { Particles("Trail", go.transform) };
        return go;
    }

    static GameObject Missile(string name, float speed, float damage, float lifetime, GameObject explosion)
    {
        GameObject go = Make(name);
        // Every missile made here is tagged PlayerProjectile and homes on objects tagged Enemy.
        Collide<SphereCollider>(go, "PlayerProjectile").radius = 0.5f;
        HomingMissile missile = go.AddComponent<HomingMissile>();
        missile.targetTag = "Enemy";
        missile.Speed = speed;
        missile.Damage = damage;
        missile.Lifetime = lifetime;
        missile.trail = new[] { Particles("Trail", go.transform) };
        missile.ExplosivePrefab = explosion;
        // The explosion has to carry a ParticleSystem; objects made by Effect always do.
        missile.explosion = explosion.GetComponent<ParticleSystem>();
        return Prefab(go);
    }

    static GameObject Pickup(string tag)
    {
        // A pick-up's object name and tag are the same string, for example "AddHealth". The caller
        // turns it into a prefab.
        GameObject go = Make(tag);
        Collide<SphereCollider>(go, tag).radius = 1f;
        go.AddComponent<Renderer>();
        PowerupManager p = go.AddComponent<PowerupManager>();
        p.Lifetime = 12f;
        p.hopSpeed = 1f;
        p.RotSpeed = new Vector3(0f, 90f, 0f);
        return go;
    }

    // An enemy unit: asleep until it meets the Activate trigger, on the shootable layer.
    static GameObject Unit(string name, float x, float z, float hitPoints, int score, GameObject drop, float size = 2f)
    {
        GameObject go = Make(name, null, x, 0f, z);
        // Units are put on the layer named Shootable. The HealthCanvas child is placed 2 units
        // above the unit.
        go.layer = LayerMask.NameToLayer("Shootable");
        go.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
        go.AddComponent<Renderer>();
        go.AddComponent<HitFlash>().hitColor = Color.red;
        go.AddComponent<UnitOnScreen>();
        go.AddComponent<PlayerDamageMultiplier>();
        GameObject bar = Make("HealthCanvas", go.transform, 0f, 2f, 0f);
        bar.AddComponent<Canvas>();
        bar.AddComponent<UIDirectionControl>();
        f_EnemyHealth health = go.AddComponent<f_EnemyHealth>();
        // Starting health is set before the bar, so the bar runs from 0 to the unit's hit points
        // and starts full: 0..60 for the Gatling.
        health.m_StartingHealth = hitPoints;
        health.m_Slider = Slide("HealthBar", bar.transform, 0f, health.m_StartingHealth, health.m_StartingHealth);
        health.m_FillImage = Make("Fill", health.m_Slider.transform).AddComponent<Image>();
        health.scoreValue = score;
        // A null drop gives an empty array, as for the SuperRocket, so no pick-up spawns on death.
        health.DeadSpawns = drop == null ? new GameObject[0] : new[] { drop };
        Particles("EnemySmoke", go.transform);
        Particles("ParticleExplosion", go.transform);
        return go;
    }

    // A canvas over a background and a fade, whose two screens slide in from above and below.
    static GameObject SlidingScreens(string canvasName, string fade, string top, string topText, string bottom)
    {
        // The top label is placed at y 600 and the bottom screen at y -600. The bottom screen is
        // returned, and callers reach the canvas through its parent.
        GameObject canvas = Make(canvasName);
        canvas.AddComponent<Canvas>();
        Make("MenuBackground", canvas.transform).AddComponent<Image>();
        Make(fade, canvas.transform).AddComponent<Image>().color = Color.clear;
        // The transform reached through MoveScreens is the label's own, so it is the label that
        // moves to y 600.
        Label(top, canvas.transform, topText).gameObject.AddComponent<MoveScreens>().transform.localPosition = new Vector3(0f, 600f, 0f);
        GameObject below = Make(bottom, canvas.transform, 0f, -600f, 0f);
        below.AddComponent<MoveScreens>();
        return below;
    }

    static void Level(string scene, string next)
    {
        // One pair of snapshots is shared by the pause, win and game-over managers.
        AudioMixerSnapshot[] snapshots = Snapshots();
        Ads();
        Make("EventSystem").AddComponent<EventSystem>();
        Make("OnLevelLoadCleanUp").AddComponent<OnLevelLoadCleanUp>();
        Make("GameStats").AddComponent<GameStats>();
        Particles("DeadExp", null);
        Particles("DeadFlash", null);
        Particles("SuperRocketFlash", null, 3f);
        Light sun = Make("Sun").AddComponent<Light>();
        // The sun starts dim, at 0.2; DirectionalLight is given 1.2 as its StopIntensity.
        sun.intensity = 0.2f;
        DirectionalLight dawn = sun.gameObject.AddComponent<DirectionalLight>();
        dawn.intensityTimer = 0.2f;
        dawn.StopIntensity = 1.2f;
        Light spot = Make("Spotlight", null, 0f, 10f, 60f).AddComponent<Light>();
        spot.enabled = false;
        spot.gameObject.AddComponent<LightEnabled>().delay = 1f;
        Make("Sea", null, 0f, -10f, 0f).AddComponent<Renderer>().gameObject.AddComponent<OffsetTexture>();

        // Prefabs.
        GameObject explosion = Effect("Explosion", "Explosion", 30f, 3f, 0.2f, 1f);
        // SuperExplosion deals less damage than Explosion (5 against 30) but over a radius of 12
        // instead of 3, and lasts 3 seconds.
        GameObject superExplosion = Effect("SuperExplosion", "SuperExplosion", 5f, 12f, 0.5f, 3f);
        // BulletHeli needs nothing extra, so it becomes a prefab at once. Laser and PlasmaBall get
        // more components first.
        GameObject bullet = Prefab(Shot("BulletHeli", "PlayerProjectile", 50f, 5f, 1f, "Player"));
        GameObject laser = Shot("Laser", "PlayerProjectile", 60f, 10f, 0.5f, "Player");
        laser.AddComponent<Renderer>();
        laser.AddComponent<LaserDecay>().fadeSpeed = 2f;
        laser.GetComponent<LaserDecay>().color = Color.red;
        laser.AddComponent<LaserSpawnOrient>();
        // Prefab's return value is not kept, so laser still names the object built above. That
        // object is what PlayerLasers receives.
        Prefab(laser);
        GameObject plasma = Shot("PlasmaBall", "PlayerProjectile", 30f, 10f, 1f, "Player");
        plasma.AddComponent<Light>();
        plasma.AddComponent<LightOff>().dimmValue = 1f;
        Prefab(plasma);
        // Enemy bullets are tagged Bullet and carry Enemy as their unit tag, the opposite of the
        // player's shots.
        GameObject enemyBullet = Prefab(Shot("EnemyBullet", "Bullet", 20f, 2f, 3f, "Enemy"));
        GameObject missile = Missile("HeliMissile", 25f, 40f, 3f, explosion);
        GameObject airStrike = Missile("AirStrike", 30f, 100f, 2f, superExplosion);
        GameObject missileFire = Make("MissileFire");
        missileFire.AddComponent<ParticleSystem>();
        missileFire.AddComponent<InstanceLifetime>().Lifetime = 0.5f;
        Prefab(missileFire);
        GameObject heliExplosion = Make("HeliExplosion");
        heliExplosion.AddComponent<ParticleSystem>();
        heliExplosion.AddComponent<InstanceLifetime>().Lifetime = 2f;
        Prefab(heliExplosion);
        GameObject enemyMissile = Make("EnemyMissile");
        Collide<SphereCollider>(enemyMissile, "Bullet").radius = 0.4f;
        UnguidedMissile unguided = enemyMissile.AddComponent<UnguidedMissile>();
        unguided.Speed = 1f;
        unguided.Damage = 10f;
        unguided.Lifetime = 2f;
        enemyMissile.AddComponent<MissileDeath>().ExplosivePrefab = explosion;
        Prefab(enemyMissile);
        // The order matters, because units pick drops by index: 0 Add5k for the Gatling and the
        // bonus, 1 AddMissiles for the Turret, 2 AddHealth for the Launcher, 3 AddSheild for the
        // Mover, 4 AddAirstrike for the Flyer, and 5 Add10000 for the boss.
        GameObject[] drops = { Pickup("Add5k"), Pickup("AddMissiles"), Pickup("AddHealth"), Pickup("AddSheild"), Pickup("AddAirstrike"), Pickup("Add10000") };
        foreach (GameObject drop in drops) Prefab(drop);

        // The rig that the scroll carries forward: player, cameras and the screen's triggers.
        GameObject rig = Make("PlayerRig");
        // Everything parented to the rig moves with it, including the player, the cameras and the
        // Activate, Destroy and SoundZone triggers.
        rig.AddComponent<Scroll>().ForwardSpeed = 5f;
        Camera border = Make("CameraBorder", rig.transform, 0f, 30f, 0f).AddComponent<Camera>();
        border.orthographicSize = 10f;
        GameObject aim = Make("CameraAim", rig.transform);
        aim.AddComponent<CameraAim>();
        GameObject cameraRig = Make("CameraRig", rig.transform);
        cameraRig.AddComponent<AssumePosition>().host = aim;
        GameObject persp = Make("CameraPersp", cameraRig.transform, 0f, 15f, -12f);
        persp.tag = "MainCamera";
        // The look direction (0, -15, 12) runs from the camera's local spot (0, 15, -12) to
        // exactly (0, 0, 0), so the camera starts out aimed at the rig's origin.
        persp.transform.rotation = Quaternion.LookRotation(new Vector3(0f, -15f, 12f));
        persp.AddComponent<Camera>();
        persp.AddComponent<ColorCorrectionCurves>();
        persp.AddComponent<ExplodeShake>();
        SuperShake superShake = persp.AddComponent<SuperShake>();
        superShake.shakeTime = 2f;
        superShake.magnitude = 1f;
        persp.AddComponent<LookAt>().target = aim;
        // Activate sits 12 units ahead of the rig and Destroy 14 units behind it, and Destroy is
        // wider (60 against 40).
        Collide<BoxCollider>(Make("Activate", rig.transform, 0f, 0f, 12f), "Activate").size = new Vector3(40f, 20f, 4f);
        Collide<BoxCollider>(Make("Destroy", rig.transform, 0f, 0f, -14f), "Destroy").size = new Vector3(60f, 20f, 4f);
        GameObject soundZone = Make("SoundZone", rig.transform);
        soundZone.AddComponent<BoxCollider>().size = new Vector3(40f, 20f, 20f);
        soundZone.AddComponent<AudioSource>();
        soundZone.AddComponent<SoundTrigger>();

        // The HUD.
        GameObject hud = Make("HUDCanvas");
        hud.AddComponent<Canvas>();
        Transform h = hud.transform;
        // The player's bar runs from 0 to 100 and starts full.
        Slider healthBar = Slide("HealthSlider", h, 0f, 100f, 100f);
        Image fill = Make("Fill", healthBar.transform).AddComponent<Image>();
        Image damage = Make("DamageImage", h).AddComponent<Image>();
        damage.color = Color.clear;
        Label("ScoreCount", h, "").gameObject.AddComponent<ScoreManager>();
        // The count string " KILLS" is given to KillCounter; Replays later does the same with "
        // REPLAYS".
        Label("KillCount", h, "").gameObject.AddComponent<KillCounter>().count = " KILLS";
        Label("MissileCount", h, "").gameObject.AddComponent<MissileCounter>();
        Label("SheildCount", h, "").gameObject.AddComponent<SheildCounter>();
        Label("RocketCount", h, "").gameObject.AddComponent<SuperRocketCounter>();
        GameObject joystick = Make("MobileJoystick", h);
        joystick.AddComponent<Image>();
        joystick.AddComponent<Joystick>();
        GameObject start = Make("StartCanvas");
        start.AddComponent<Canvas>();
        GameObject combo = Label("ComboCounter", start.transform, "").gameObject;
        combo.AddComponent<Combo>();
        combo.AddComponent<ComboDisplay>();

        // The player.
        GameObject heli = Make("PlayerHeli", rig.transform);
        heli.tag = "Player";
        // The helicopter gets a kinematic Rigidbody.
        heli.AddComponent<Rigidbody>().isKinematic = true;
        CapsuleCollider body = heli.AddComponent<CapsuleCollider>();
        body.radius = 1f;
        body.height = 3f;
        // Direction 2 lays the capsule along the Z axis: 3 long and radius 1, pointing the way the
        // rig scrolls.
        body.direction = 2;
        heli.AddComponent<Renderer>();
        heli.AddComponent<AudioSource>();
        // PowerupHitFlash before HitFlash, so that a lookup of PowerupHitFlash finds the pick-up flash.
        heli.AddComponent<PowerupHitFlash>();
        heli.AddComponent<HitFlash>().hitColor = Color.red;
        foreach (string effect in new[] { "PlayerSmoke", "PlayerFire", "ExplosionParticles", "PlayerFireDeath" }) Particles(effect, heli.transform);
        Transform muzzles = Make("Muzzles", heli.transform).transform;
        foreach (string side in new[] { "R", "L" })
        {
            // Each side gets a Shells system nested under its MuzzleFlash, and StopShells sits on
            // the Shells object.
            Particles("Shells", Particles("MuzzleFlash" + side, muzzles).transform).gameObject.AddComponent<StopShells>();
            Particles("LaserFlash" + side, muzzles);
        }
        Particles("MuzzleFlashF", muzzles).gameObject.AddComponent<AudioSource>();
        Particles("PlasmaFlash", muzzles);
        // The two guns sit 0.8 to each side and 2 units forward. Bullets, lasers and plasma all
        // share this pair.
        Transform gunR = Make("GunR", heli.transform, 0.8f, 0f, 2f).transform, gunL = Make("GunL", heli.transform, -0.8f, 0f, 2f).transform;
        GameObject shield = Make("Sheild", heli.transform);
        // The shield is also tagged Player, with a larger capsule (radius 2, height 4) around the
        // helicopter.
        shield.tag = "Player";
        shield.AddComponent<Renderer>();
        CapsuleCollider shieldBody = shield.AddComponent<CapsuleCollider>();
        shieldBody.radius = 2f;
        shieldBody.height = 4f;
        shieldBody.direction = 2;
        shield.AddComponent<SheildHitFlash>().hitColor = Color.cyan;
        shield.AddComponent<SheildHit>();
        GameObject ray = Make("PlasmaGun", heli.transform, 0f, 0f, 1.6f);
        ray.AddComponent<LineRenderer>();
        // From the helicopter's place in the rig, the ray reaches into the Activate trigger and no further.
        ray.AddComponent<PlasmaRay>().range = 10f;

        // PlayerHealth uses the HUD's slider, fill and DamageImage built above, and HeliExplosion
        // as its death prefab.
        PlayerHealth health = heli.AddComponent<PlayerHealth>();
        health.m_Slider = healthBar;
        health.m_FillImage = fill;
        health.m_ZeroHealthColor = Color.red;
        health.m_FullHealthColor = Color.green;
        health.damageImage = damage;
        health.flashSpeed = 5f;
        health.m_ExplosionPrefab = heliExplosion;
        health.DeadSpinSpeed = 100f;
        heli.AddComponent<PlayerMovement>();
        heli.AddComponent<ToggleShooting>();
        PlayerBullets bullets = heli.AddComponent<PlayerBullets>();
        bullets.shot = bullet;
        bullets.shotSpawn = new[] { gunR, gunL };
        bullets.fireRate = 0.1f;
        PlayerLasers lasers = heli.AddComponent<PlayerLasers>();
        // Lasers and plasma are switched on here; the bullets' active flag is left as it is.
        lasers.active = true;
        lasers.laser = laser;
        lasers.laserSpawn = new[] { gunR, gunL };
        lasers.fireRate = 0.25f;
        lasers.ShotSound = Sound("LaserSound", muzzles);
        PlayerPlasma plasmaGun = heli.AddComponent<PlayerPlasma>();
        plasmaGun.active = true;
        plasmaGun.plasmaBall = plasma;
        plasmaGun.plasmaSpawn = new[] { gunR, gunL };
        plasmaGun.fireRate = 0.5f;
        plasmaGun.PlasmaSound = Sound("PlasmaSound", muzzles);
        PlayerMissiles missiles = heli.AddComponent<PlayerMissiles>();
        missiles.missile = missile;
        missiles.fire = missileFire;
        // Missiles leave from 1.2 to each side, 2 seconds apart, with 10 in stock.
        missiles.spawnR = Make("MissileR", heli.transform, 1.2f, 0f, 0f).transform;
        missiles.spawnL = Make("MissileL", heli.transform, -1.2f, 0f, 0f).transform;
        missiles.fireRate = 2f;
        missiles.amount = 10;
        missiles.ShotSound = Sound("MissileSound", heli.transform);
        PlayerSheild sheild = heli.AddComponent<PlayerSheild>();
        sheild.sheildTimer = 5f;
        sheild.speedUp = 20f;
        // The shield has 3 uses and the air strike 3 rockets. The HUD icons below call their
        // methods.
        sheild.amount = 3;
        sheild.SheildSound = Sound("SheildSound", shield.transform);
        sheild.SheildSoundOff = Sound("SheildSoundOff", shield.transform);
        PlayerSuperRocket rockets = heli.AddComponent<PlayerSuperRocket>();
        rockets.SuperRocket = airStrike;
        rockets.rocketSpawn = new[] { Make("RocketSpawn", heli.transform, 0f, 0f, 2f).transform };
        rockets.fireRate = 1f;
        rockets.amount = 3;
        heli.AddComponent<SuperScreenFlash>();

        Click("PlayerMissileIcon", h, missiles.Active);
        Click("PlayerSheildIcon", h, sheild.Active);
        Click("PlayerExplosionIcon", h, rockets.Rocket);

        // The pause menu.
        GameObject menuCanvas = Make("MenuCanvas");
        menuCanvas.AddComponent<Canvas>();
        PauseManager pause = menuCanvas.AddComponent<PauseManager>();
        // snapshots[0] is Paused and snapshots[1] is Unpaused, as Snapshots built them.
        pause.paused = snapshots[0];
        pause.unpaused = snapshots[1];
        pause.clickSound = Sound("ClickSound", menuCanvas.transform);
        pause.cancelSound = Sound("CancelSound", menuCanvas.transform);
        Transform m = menuCanvas.transform;
        Make("MenuBackground", m).AddComponent<Image>();
        Make("FadeImage", m).AddComponent<Image>().color = Color.clear;
        GameObject restartDialog = Make("RestartDialog", m), exitDialog = Make("ExitDialog", m);
        Make("SettingsBackground", m);
        Click("RestartYes", restartDialog.transform, pause.Restart);
        Click("QuitYes", exitDialog.transform, pause.Quit);
        GameObject pauseFrame = Make("MenuFrame", m);
        Click("Continue", pauseFrame.transform, pause.Pause);
        Click("Restart", pauseFrame.transform, () => restartDialog.SetActive(true));
        Click("Quit", pauseFrame.transform, () => exitDialog.SetActive(true));
        // A second CloseMenus, on the HUD, calls Pause, the same as Continue.
        Click("CloseMenus", h, pause.Pause);

        // The win screens.
        GameObject stats = SlidingScreens("WinCanvas", "WinFadeImage", "StageClear", "STAGE CLEAR", "Stats");
        // WinManager goes on WinCanvas, the parent of the returned Stats object.
        WinManager win = stats.transform.parent.gameObject.AddComponent<WinManager>();
        // For example, Heli's WinManager gets Heli2 as its next scene and Heli4's gets Cutscene.
        win.NextScene = next;
        win.paused = snapshots[0];
        win.unpaused = snapshots[1];
        stats.AddComponent<OneSittingCounter>();
        Label("Replays", stats.transform, "").gameObject.AddComponent<ReplayCounter>().count = " REPLAYS";
        Click("Next", stats.transform, win.Next);
        Click("Replay", stats.transform, win.Replay);
        Click("Exit", stats.transform, win.Exit);

        // The failed screens.
        GameObject failed = SlidingScreens("GameOverCanvas", "GOFadeImage", "GameOverScreen", "GAME OVER", "MissionFailed");
        // GameOverManager also goes on the canvas, here GameOverCanvas, the parent of
        // MissionFailed.
        GameOverManager over = failed.transform.parent.gameObject.AddComponent<GameOverManager>();
        over.paused = snapshots[0];
        over.unpaused = snapshots[1];
        Label("FailedText", failed.transform, "MISSION FAILED");
        Click("Retry", failed.transform, over.Retry);
        Click("GameOverExit", failed.transform, over.Exit);

        // The level, laid out ahead of the player.
        Collide<BoxCollider>(Make("Ground", null, 0f, -10f, 150f), "Ground").size = new Vector3(200f, 2f, 400f);
        // Enemies stand at rising distances ahead of the rig: 40, 55, 70, 85, 100, 115 and 135
        // along Z.
        GameObject gatling = Unit("Gatling", -6f, 40f, 60f, 100, drops[0]);
        Turret spooled = gatling.AddComponent<Turret>();
        spooled.ForwardT = Make("Gun", gatling.transform, 0f, 0f, -2f).transform;
        // The gun is turned 180 degrees, so it faces back toward lower Z, where the rig starts.
        spooled.ForwardT.localRotation = Quaternion.Euler(0f, 180f, 0f);
        spooled.turnSpeed = 180f;
        spooled.projectile = enemyBullet;
        Rotate barrels = Make("Barrels", spooled.ForwardT).AddComponent<Rotate>();
        barrels.axis = Vector3.forward;
        barrels.speed = 180f;
        SpoolFiring spool = gatling.AddComponent<SpoolFiring>();
        spool.rotate = barrels;
        // SpoolFiring is told there are six barrels, and it drives the spinning Barrels object.
        spool.numberOfBarrels = 6;
        GameObject turretUnit = Unit("Turret", 6f, 55f, 60f, 100, drops[1]);
        Turret turret = turretUnit.AddComponent<Turret>();
        turret.ForwardT = Make("Gun", turretUnit.transform, 0f, 0f, -2f).transform;
        turret.ForwardT.localRotation = Quaternion.Euler(0f, 180f, 0f);
        turret.turnSpeed = 180f;
        turret.projectile = enemyBullet;
        turret.fireRate = 1.5f;
        GameObject launcher = Unit("Launcher", 0f, 70f, 80f, 150, drops[2]);
        Turret2 turret2 = launcher.AddComponent<Turret2>();
        turret2.projectile = enemyMissile;
        turret2.muzzle = Make("Muzzle", launcher.transform, 0f, 0f, -2f).transform;
        turret2.muzzle.localRotation = Quaternion.Euler(0f, 180f, 0f);
        turret2.fireRate = 3f;
        // The armour plate sits 1.5 units in front of the launcher, on the side its muzzle faces.
        GameObject armor = Make("Armor", launcher.transform, 0f, 0f, -1.5f);
        armor.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 0.5f);
        armor.AddComponent<BulletNoPass>();
        GameObject drone = Make("Drone", null, 3f, 0f, 85f);
        Collide<SphereCollider>(drone, "Drone");
        drone.AddComponent<Renderer>();
        Drone diver = drone.AddComponent<Drone>();
        diver.Speed = 8f;
        diver.Damage = 15f;
        // The drone, Mover, Flyer, boss rotor, plane, doors and rocket movement are all created
        // disabled.
        diver.enabled = false;
        drone.AddComponent<UnitOnScreen>();
        GameObject mover = Unit("Mover", -14f, 100f, 60f, 100, drops[3]);
        LinearMove move = mover.AddComponent<LinearMove>();
        move.direction = Vector3.right;
        move.speed = 3f;
        move.enabled = false;
        GameObject flyer = Unit("Flyer", 8f, 115f, 60f, 100, drops[4]);
        flyer.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        flyer.AddComponent<FlyingEnemyMovement>().enabled = false;
        GameObject boss = Unit("BOSS", 0f, 135f, 300f, 1000, drops[5], 4f);
        // The boss is twice the size of other units (4), with 300 hit points, a score of 1000 and
        // a dmgMult of 1.
        boss.GetComponent<PlayerDamageMultiplier>().dmgMult = 1f;
        Rotate bossRotor = Make("FinalBoss", boss.transform).AddComponent<Rotate>();
        bossRotor.speed = 90f;
        bossRotor.enabled = false;
        // The bonus pick-up is placed at z 30, ahead of the Gatling, and lasts 60 seconds instead
        // of the default 12.
        GameObject bonus = Instantiate(drops[0], 0f, 30f);
        bonus.GetComponent<PowerupManager>().Lifetime = 60f;

        // A plane that a trigger sends across the sky.
        GameObject planeTrigger = Make("PlaneTrigger", null, 0f, 0f, 60f);
        planeTrigger.AddComponent<BoxCollider>().size = new Vector3(40f, 20f, 1f);
        // The trigger at z 60 is given the name Plane, which is the object made next, 40 units to
        // the left at z 90.
        planeTrigger.AddComponent<LevelTriggersManager>().objName = "Plane";
        GameObject plane = Make("Plane", null, -40f, 6f, 90f);
        Collide<BoxCollider>(plane, "Plane").size = new Vector3(4f, 1f, 4f);
        plane.AddComponent<AudioSource>();
        LinearMove flight = plane.AddComponent<LinearMove>();
        flight.direction = Vector3.right;
        flight.speed = 12f;
        flight.enabled = false;

        // Every level except Heli4 ends with a Win trigger at z 150 and returns here, before the
        // bunker is built.
        if (scene != "Heli4")
        {
            GameObject finish = Make("Finish", null, 0f, 0f, 150f);
            Collide<BoxCollider>(finish, "Win").size = new Vector3(40f, 20f, 2f);
            LevelFinishedManager finished = finish.AddComponent<LevelFinishedManager>();
            // map4value is also the default read for map4beat, so it stays 0 here.
            finished.map1value = finished.map2value = finished.map3value = 1;
            return;
        }

        // Heli4's end: the bunker opens, the rocket rises and launches, and must be shot down
        // before it reaches BossFight.
        GameObject bunker = Make("Bunker", null, 0f, 0f, 150f);
        Particles("BunkerLights", bunker.transform);
        foreach (string door in new[] { "polySurface1214", "polySurface1215" })
        {
            LinearMove opens = Make(door, bunker.transform).AddComponent<LinearMove>();
            // The two doors slide apart: the first to the left, the second to the right.
            opens.direction = door == "polySurface1214" ? -Vector3.right : Vector3.right;
            opens.speed = 2f;
            opens.enabled = false;
        }
        Make("RocketSmoke", null, 0f, -5f, 150f);
        GameObject rocket = Unit("SuperRocket", 0f, 150f, 60f, 2000, null);
        // Unit placed the rocket at y 0; it is moved 5 units down, level with RocketSmoke. Its
        // collider is made tall (8) and starts disabled.
        rocket.transform.position = new Vector3(0f, -5f, 150f);
        rocket.GetComponent<BoxCollider>().size = new Vector3(2f, 8f, 2f);
        rocket.GetComponent<BoxCollider>().enabled = false;
        rocket.AddComponent<AudioSource>();
        LinearMove rise = rocket.AddComponent<LinearMove>();
        rise.direction = Vector3.up;
        rise.speed = 2f;
        rise.enabled = false;
        rocket.AddComponent<RocketLaunch>().enabled = false;
        // BossFight is placed at z 300, twice the distance of the bunker.
        Collide<BoxCollider>(Make("BossFight", null, 0f, 0f, 300f), "BossFight").size = new Vector3(40f, 40f, 2f);
        Win end = bunker.AddComponent<Win>();
        // The Win timings rise in order: 24, 26, 28, then 32 seconds.
        end.movDelay = 24f;
        end.RocketCollOn = 26f;
        end.launchDelay = 28f;
        end.winDelay = 32f;
    }

    static GameObject Instantiate(GameObject prefab, float x, float z)
    {
        // Copies are placed on the ground plane (y 0) with no rotation. The name hides
        // Object.Instantiate inside Scenes, which is why that call is written out in full.
        return UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0f, z), Quaternion.identity);
    }
}
