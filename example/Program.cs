// The start: plays Unity's part for the game's main path on the stand-ins of stubs/. It opens the
// launch scene, makes the few objects of each scene that the next step needs (with the fields the
// inspector would set), clicks through the menus and plays the first level until it is complete.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Seconds per frame. At a time scale of 1 this equals the engine's fixed step, so each frame
    /// runs exactly one FixedUpdate and one physics step.
    /// </summary>
    const float Step = 0.02f;
    /// <summary>
    /// MakeLevel sets these, Play reads them every level frame and Report reads them at the end.
    /// levelComplete stays null until the level scene is built, which keeps Main's end check off
    /// before then.
    /// </summary>
    static GameObject player, gun, levelComplete;
    /// <summary>
    /// Frames played in the level so far. Play takes its fire and hop schedule from this count.
    /// </summary>
    static int levelFrames;

    /// <summary>
    /// Made with new GameObject, so the object joins the current scene at once and its behaviours
    /// get Start on the next frame.
    /// </summary>
    static GameObject Object(string name, string tag = "Untagged", bool active = true) =>
        new GameObject(name) { tag = tag, active = active };

    static GameObject Prefab(string name, string tag, float size)
    {
        // A prefab stays out of the scene, so only its Instantiate copies run.
        GameObject prefab = Host.Prefab(name);
        prefab.tag = tag;
        // A size of zero adds no box, so explosions and tap markers never collide with anything.
        // Any other size gives a square box with sides of that length.
        if (size > 0) prefab.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        return prefab;
    }

    /// <summary>A screen edge that removes what reaches it.</summary>
    static GameObject Edge(float x)
    {
        GameObject edge = Object("edge", "destroyer");
        edge.transform.position = new Vector3(x, 0, 0);
        // At 1 wide and 100 tall, anything whose box reaches the edge's x within 50 above or below
        // the centre overlaps it.
        edge.AddComponent<BoxCollider2D>().size = new Vector2(1, 100);
        edge.AddComponent<Destroyer>();
        return edge;
    }

    /// <summary>
    /// A bare text object for a field that a script writes a label into.
    /// </summary>
    static Text Text(string name) => Object(name).AddComponent<Text>();

    static int Main()
    {
        Object("launch").AddComponent<welcomescreen>();
        string scene = "";
        // Gives up after 300 s of game time, which is 15000 frames of 0.02 s.
        for (float time = 0; time < 300; time += Step)
        {
            Host.Frame(Step);
            // A script's LoadLevel changes this name and empties the scene during a frame, so a
            // change seen here means the new scene's objects must be built now.
            if (Application.loadedLevelName != scene)
            {
                scene = Application.loadedLevelName;
                Console.WriteLine("Scene: " + scene);
                MakeScene(scene);
            }
            // Only the level scene gets player input.
            if (scene == Scenes.LEVEL) Play();
            // This turns true once CharacterLife reaches the level's target and shows the
            // level-complete screen.
            if (levelComplete != null && levelComplete.activeSelf)
            {
                // The stars light up over the next 0.6 s.
                Host.Run(1f, Step);
                return Report();
            }
        }
        Console.Error.WriteLine("The level did not end in 300 s of game time");
        // Exit code 1 means the level never ended.
        return 1;
    }

    static void MakeScene(string scene)
    {
        if (scene == Scenes.MENU)
        {
            GotoScene chooseLevel = Object("choose level").AddComponent<GotoScene>();
            chooseLevel.gameObject.AddComponent<Button>();
            chooseLevel.sceneName = Scenes.CHOOSELEVEL;
            // One frame runs Start of the new components before the click, since scripts such as
            // BuyThisCharacter add their click listeners in Start.
            Host.Frame(Step);
            chooseLevel.GetComponent<Button>().onClick.Invoke();
        }
        else if (scene == Scenes.CHOOSELEVEL)
        {
            PlayLevel entry = Object("level 1").AddComponent<PlayLevel>();
            entry.gameObject.AddComponent<Image>();
            (entry.killScoreText, entry.targetText, entry.buttonText, entry.rewardScoreText) = (Text("kill"), Text("target"), Text("button"), Text("reward"));
            entry.sprites = new[] { Object("star 1"), Object("star 2"), Object("star 3") };
            foreach (GameObject star in entry.sprites) star.AddComponent<Image>();
            (entry.play, entry.rewardedPlay) = (Object("play").AddComponent<Button>(), Object("ad").AddComponent<Button>());
            entry.unlockObject = Object("lock");
            (entry.achievement, entry.levelNumber, entry.rewardScore) = (AchievementLevel.ACHIEVEMENT_LEVEL_NAME[0], 0, 10);
            // One frame lets the entry's Start run, so the printed texts and lock state are the
            // ones it set.
            Host.Frame(Step);
            Console.WriteLine("  " + entry.targetText.text + ", " + entry.killScoreText.text + ", locked: " + entry.unlockObject.activeSelf);
            entry.play.onClick.Invoke();
        }
        else if (scene == Scenes.LEVEL)
        {
            MakeLevel();
        }
    }

    static void MakeLevel()
    {
        GameObject explosion = Prefab("explosion", "Untagged", 0);
        explosion.AddComponent<DestroyTimer>().time = 1;
        // The missile's box is 1 wide and the enemy's is 2, so the two overlap once their centres
        // are closer than 1.5 on both axes (|dx| × 2 < 1 + 2).
        GameObject missile = Prefab("missile", "characterMissile", 1);
        missile.AddComponent<Rigidbody2D>();
        missile.AddComponent<Bomb>().explosion = explosion;
        GameObject enemy = Prefab("enemy", "enemy", 2);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<ConstantSpeed>().speed = 8;
        GameObject marker = Prefab("tap marker", "Untagged", 0);
        marker.AddComponent<DestroyTimer>().time = 0.5f;

        Object("jump sound", "jumpSound").AddComponent<AudioSource>();
        player = Object("player", "body");
        // The player's box keeps BoxCollider2D's default size of 1 by 1.
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Rigidbody2D>();
        SkateBoard board = player.AddComponent<SkateBoard>();
        (board.upForce, board.tapPosition) = (5, marker);
        CharacterLife life = player.AddComponent<CharacterLife>();
        board.characterLife = life;
        life.scoreText = Text("score");

        // The gun is a separate object here, and Play moves it beside the player every frame.
        gun = Object("gun", "gun");
        CharacterShoot shoot = gun.AddComponent<CharacterShoot>();
        (shoot.gun1, shoot.shootPos1, shoot.shootGas) = (gun.AddComponent<Rigidbody2D>(), gun.transform, Object("gas").AddComponent<ParticleSystem>());
        (shoot.missile, shoot.tapPosition, shoot.gift) = (missile, marker, Object("gift timer", active: false));
        // The gift timer starts inactive, so its Timer gets no Start until something turns it on.
        shoot.gift.AddComponent<Timer>().text = Text("gift time");

        Global global = Object("global").AddComponent<Global>();
        global.characters = new[] { Object("character", active: false) };
        Generator generator = Object("generator").AddComponent<Generator>();
        generator.enemies = new[] { enemy };
        generator.generatorpos = new Transform[0];

        GameObject camera = Object("camera", "MainCamera");
        // With z at -10, a half-height of 10 and a 1920 by 1080 screen, the view spans x from
        // about -17.8 to 17.8 (10 × 1920 / 1080). The edges at -20 and 22 therefore sit just
        // outside the view.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 10;
        Locate locate = camera.AddComponent<Locate>();
        (locate.character, locate.generator) = (player, generator.gameObject);

        // The left edge is kept so that the CountEnemyMissed added below can count enemies that
        // reach it.
        GameObject edge = Edge(-20);
        Edge(22);

        Pause pause = Object("pause").AddComponent<Pause>();
        pause.gameObject.AddComponent<Button>();
        (pause.closeMenu, pause.menu, pause.disable) = (Object("close").AddComponent<Button>(), Object("menu", active: false), new GameObject[0]);

        // Hidden until CharacterLife turns it on, and Main watches it to know when to stop.
        levelComplete = Object("level complete", active: false);
        CountStars stars = levelComplete.AddComponent<CountStars>();
        stars.stars = new[] { Object("star 1", active: false), Object("star 2", active: false), Object("star 3", active: false) };
        (stars.bulletsUsedText, stars.totalCoinsText) = (Text("bullets used"), Text("total coins"));
        (stars.generators, stars.player) = (generator.gameObject, player);
        stars.countEnemyMissed = edge.AddComponent<CountEnemyMissed>();
        life.levelComplete = levelComplete;
    }

    /// <summary>The player's part: fires every 0.12 s and hops up and back down now and then.</summary>
    static void Play()
    {
        // The gun is the player's child in the scene: it follows the player and stops with it.
        gun.transform.position = player.transform.position + Vector3.right * 2;
        // Clears any velocity on the gun's body so that the physics step does not carry the gun
        // away from the spot set above.
        gun.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        gun.SetActive(player.activeSelf);
        int frame = levelFrames++;
        // Every 6th frame (0.12 s at 0.02 s a frame), F is down for one frame.
        if (frame % 6 == 0) Host.Press(KeyCode.F);
        // Within each 250-frame (5 s) cycle, W is pressed at frame 100, S at frame 110, and the
        // velocity is cleared at frame 120. The first cycle does this at frames 100, 110 and 120,
        // the next at 350, 360 and 370.
        if (frame % 250 == 100) Host.Press(KeyCode.W);
        if (frame % 250 == 110) Host.Press(KeyCode.S);
        // Nothing pulls a hop back, so the velocity left over from the keys is cleared here.
        if (frame % 250 == 120) player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }

    static int Report()
    {
        CharacterLife life = player.GetComponent<CharacterLife>();
        CountStars stars = levelComplete.GetComponent<CountStars>();
        // Reads the bullet count from the key that CharacterLife writes for a target of 10:
        // BULLETS_USED followed by 10.
        Console.WriteLine("Level complete: score " + life.hitScore + ", coins " + PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS)
            + ", bullets used " + PlayerPrefs.GetInt(PlayerPrefsCons.BULLETS_USED + 10)
            + ", missed " + stars.countEnemyMissed.enemyMissed);
        // Newlines in the bullets text become commas so that the report stays on one line.
        Console.WriteLine("  " + stars.bulletsUsedText.text.Replace("\n", ", ") + "; " + stars.totalCoinsText.text);
        // Counts the stars that CountStars has turned on.
        Console.WriteLine("  stars shown: " + Array.FindAll(stars.stars, star => star.activeSelf).Length
            + ", next level (target 20) unlocked: " + PlayerPrefs.GetInt(PlayerPrefsCons.UNLOCK_ACHIEVEMENT_LEVEL + 20));
        // Exit code 0 means the level ended.
        return 0;
    }
}
