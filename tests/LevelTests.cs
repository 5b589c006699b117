/*
 * Builds level-scene objects by hand and checks gameplay: board movement, player and enemy
 * missiles, spawning and the edge that removes enemies, gift power-ups, scoring up to the
 * level-complete screen and its stars, pause, tutorial steps and effects. Small static builders
 * put together the recurring pieces, such as tagged prefabs, physics bodies, the gun and the
 * player, so each test sets only the fields it varies. Counting objects by tag is the main way the
 * tests see spawning and destruction, which is why prefabs are made through Tagged.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// The tag is set here so that Count(tag) can find this object and any copies made from it.
    /// </summary>
    static GameObject Tagged(string tag)
    {
        GameObject prefab = Host.Prefab(tag);
        prefab.tag = tag;
        return prefab;
    }

    /// <summary>
    /// Puts the object on the z = 0 plane and gives it a box collider and a rigidbody so physics
    /// contacts can register; the same object is returned so calls can be chained.
    /// </summary>
    static GameObject Body(GameObject o, float x = 0, float y = 0)
    {
        o.transform.position = new Vector3(x, y, 0);
        o.AddComponent<BoxCollider2D>();
        o.AddComponent<Rigidbody2D>();
        return o;
    }

    /// <summary>
    /// The gun's own transform serves as the muzzle, and the missile prefab carries a Bomb with its
    /// own explosion prefab. The gift panel starts inactive and holds the Timer, Slider and
    /// GiftSlider that the gift test reads.
    /// </summary>
    static CharacterShoot Gun()
    {
        CharacterShoot gun = Make<CharacterShoot>("gun");
        gun.gun1 = gun.gameObject.AddComponent<Rigidbody2D>();
        gun.shootPos1 = gun.transform;
        gun.shootGas = Make<ParticleSystem>();
        gun.tapPosition = Tagged("marker");
        gun.missile = Body(Tagged("characterMissile"));
        gun.missile.AddComponent<Bomb>().explosion = Tagged("explosion");
        gun.gift = Obj(false);
        gun.gift.AddComponent<Timer>().text = Text();
        gun.gift.AddComponent<Slider>();
        gun.gift.AddComponent<GiftSlider>();
        return gun;
    }

    /// <summary>
    /// The player is tagged "body", and levelComplete starts inactive so the scoring tests can see
    /// the moment it turns on.
    /// </summary>
    static CharacterLife Player()
    {
        CharacterLife life = Make<CharacterLife>("body");
        life.scoreText = Text();
        life.levelComplete = Obj(false);
        return life;
    }

    [Fact]
    public void J8_KeysAndLeftHalfTapsMoveTheBoardUpOrDownAndTapsLeaveMarkers()
    {
        Make<Camera>("MainCamera");
        AudioSource jump = Make<AudioSource>("jumpSound");
        SkateBoard board = Make<SkateBoard>("body");
        Rigidbody2D body = board.gameObject.AddComponent<Rigidbody2D>();
        board.tapPosition = Tagged("marker");
        // The first frame runs start-up before any input arrives.
        Host.Frame(0.02f);
        Host.Press(KeyCode.W);
        Host.Frame(0.01f);
        // W sets an upward velocity of 400, and S gives the same speed downward; neither key plays
        // the jump sound.
        Assert.Equal(400, body.velocity.y);
        Host.Press(KeyCode.S);
        Host.Frame(0.02f);
        Assert.Equal(-400, body.velocity.y);
        Assert.False(jump.isPlaying);
        // This tap and the next lie in the left half at x = 100, so their y picks the direction: y
        // = 900 sends the board up and plays the jump sound, and y = 100 sends it down.
        Host.Tap(new Vector2(100, 900));
        Host.Frame(0.01f);
        Assert.Equal(400, body.velocity.y);
        Assert.True(jump.isPlaying);
        Host.Tap(new Vector2(100, 100));
        Host.Frame(0.02f);
        Assert.Equal(-400, body.velocity.y);
        // A tap at x = 1500 lies in the right half and leaves the velocity at -400, yet each of
        // the three taps still leaves a marker.
        Host.Tap(new Vector2(1500, 900));
        Host.Frame(0.02f);
        Assert.Equal(-400, body.velocity.y);
        Assert.Equal(3, Count("marker"));
    }

    [Fact]
    public void J9_MissilesFromKeyOrRightTapKillTheEnemyTheyMeet()
    {
        Make<Camera>("MainCamera");
        CharacterLife life = Player();
        CharacterShoot gun = Gun();
        // The enemy sits 5 units along x from the gun, within half a second's reach of a missile.
        GameObject enemy = Make<BoxCollider2D>("enemy").gameObject;
        enemy.transform.position = new Vector3(5, 0, 0);
        Host.Frame(0.02f);
        Host.Press(KeyCode.F);
        Host.Frame(0.04f);
        Assert.Equal(1, Count("characterMissile"));
        Assert.Equal(1, gun.bulletsFired);
        // After half a second the gun body moves left, the enemy is gone, the kill adds 1 to
        // hitScore, and the missile has been replaced by one explosion.
        Host.Run(0.5f);
        Assert.True(gun.gun1.velocity.x < 0);
        Assert.False(enemy);
        Assert.Equal(1, life.hitScore);
        Assert.Equal(1, Count("explosion"));
        Assert.Equal(0, Count("characterMissile"));
        // A tap in the right half also fires, raising bulletsFired to 2 and putting one missile
        // back in the scene.
        Host.Tap(new Vector2(1500, 500));
        Host.Frame(0.02f);
        Assert.Equal(2, gun.bulletsFired);
        Assert.Equal(1, Count("characterMissile"));
    }

    [Fact]
    public void MissileSparesTheBaseAndAGiftAndExplodesOnlyOnTheBase()
    {
        CharacterLife life = Player();
        CharacterShoot gun = Gun();
        GameObject wall = Make<BoxCollider2D>("base").gameObject;
        // The base at x = 3 lies in the first shot's path, while the gift at (3, 10) lies only in
        // the path of the second shot, fired from y = 10.
        wall.transform.position = new Vector3(3, 0, 0);
        GiftBox gift = Make<GiftBox>("gift");
        Body(gift.gameObject, 3, 10);
        gift.starExplosion = Tagged("star");
        Host.Frame(0.02f);
        Host.Press(KeyCode.F);
        Host.Run(0.5f);
        // The base survives the hit and adds no score, but this shot produces the one explosion.
        Assert.True(wall);
        Assert.Equal(0, life.hitScore);
        Assert.Equal(1, Count("explosion"));
        gun.transform.position = new Vector3(0, 10, 0);
        Host.Press(KeyCode.F);
        Host.Run(0.5f);
        // The gift is destroyed and opens the gun's gift panel, while the explosion count stays at
        // 1 and no missile is left.
        Assert.False(gift);
        Assert.True(gun.gift.activeSelf);
        Assert.Equal(1, Count("explosion"));
        Assert.Equal(0, Count("characterMissile"));
    }

    static GameObject Enemy(float speed)
    {
        GameObject enemy = Body(Tagged("enemy"));
        enemy.AddComponent<ConstantSpeed>().speed = speed;
        return enemy;
    }

    [Fact]
    public void J10_SpawnerIsPlacedMakesEnemiesGiftsAndGeneratorsAndTheEdgeRemovesThem()
    {
        Camera camera = Make<Camera>("MainCamera");
        // With an orthographic size of 10 and the camera at x = 0, the asserts below use a
        // half-width of 17.78: the player is placed at -17.78 + 15 = -2.78 and the spawner at
        // 17.78 - 5 = 12.78.
        camera.orthographicSize = 10;
        camera.transform.position = new Vector3(0, 0, -10);
        Locate locate = camera.gameObject.AddComponent<Locate>();
        locate.character = Player().gameObject;
        Generator spawner = Make<Generator>();
        locate.generator = spawner.gameObject;
        spawner.enemies = new[] { Enemy(20), Enemy(10) };
        // With the flag on and one generator position, the spawner can create the generator
        // prefab, which spawns the same two enemies.
        spawner.canGenearteNewGenrator = true;
        spawner.generatorpos = new[] { Obj().transform };
        spawner.generatorGameobject = Tagged("generator");
        spawner.generatorGameobject.AddComponent<Generator>().enemies = spawner.enemies;
        spawner.giftBox = Tagged("gift");
        Destroyer edge = Make<Destroyer>();
        // The edge is a tall 1 by 100 wall at x = -30, left of the view, where enemies that get
        // past are removed and counted as missed.
        Body(edge.gameObject, -30).GetComponent<BoxCollider2D>().size = new Vector2(1, 100);
        CountEnemyMissed missed = edge.gameObject.AddComponent<CountEnemyMissed>();
        Host.Frame(0.1f);
        Assert.Equal(-17.78f + 15, locate.character.transform.position.x, 2);
        Assert.Equal(17.78f - 5, spawner.transform.position.x, 2);

        // Seventy seconds of 0.1 s frames give exactly one generator, at least one gift, more than
        // ten misses, and fewer than six live enemies, showing that the edge keeps the number
        // bounded.
        Host.Run(70f, 0.1f);
        Assert.Equal(1, Count("generator"));
        Assert.True(Count("gift") > 0);
        Assert.True(missed.enemyMissed > 10);
        Assert.True(Count("enemy") < 6);
    }

    [Fact]
    public void J10_EnemiesHopBobAndShootAndTheirMissilesAndHoppersExplodeOnThePlayer()
    {
        GameObject player = Body(Player().gameObject);
        // A player 5 units tall lets both the hopping enemy and the missiles reach it.
        player.GetComponent<BoxCollider2D>().size = new Vector2(1, 5);
        BlackMouthEnemy hopper = Make<BlackMouthEnemy>("enemy");
        Body(hopper.gameObject, 4);
        (hopper.speed, hopper.force, hopper.min, hopper.max) = (-5, 50, 0.3f, 0.3f);
        hopper.explosion = Tagged("explosion");
        MoveUpAndDown bobber = Make<MoveUpAndDown>();
        bobber.range = 3;
        EnemyShoot shooter = Make<EnemyShoot>();
        shooter.transform.position = new Vector3(8, 0, 0);
        // A 180-degree turn about z makes the shooter face -x, toward the player.
        shooter.transform.rotation = Quaternion.Euler(0, 0, 180);
        shooter.shootPosition = shooter.transform;
        shooter.shootGas = Obj();
        shooter.missile = Body(Tagged("enemyMissile"));
        shooter.missile.AddComponent<EnemyBomb>().explosion = hopper.explosion;
        Host.Run(0.1f);
        // With range 3, the bobber has risen above y = 1 within 0.1 s.
        Assert.True(bobber.transform.position.y > 1);
        Host.Run(0.3f);
        // At 0.4 s the hopper keeps its horizontal speed of -5 and is moving upward from a hop.
        Assert.Equal(-5, hopper.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.True(hopper.GetComponent<Rigidbody2D>().velocity.y > 0);
        // By 1.2 s the hopper has reached the player and been destroyed, leaving one explosion.
        Host.Run(0.8f);
        Assert.False(hopper);
        Assert.Equal(1, Count("explosion"));
        Host.Run(4f);
        // The shooter's missiles have since made more explosions, every remaining enemy missile is
        // still at x > 0, and the player is still active.
        Assert.True(Count("explosion") > 2);
        Assert.All(GameObject.FindGameObjectsWithTag("enemyMissile"), missile => Assert.True(missile.transform.position.x > 0));
        Assert.True(player.activeSelf);
    }

    [Fact]
    public void J11_AGiftTouchedGivesMoreShotsFor15SecondsWithACountdown()
    {
        Player();
        CharacterShoot gun = Gun();
        GameObject board = Body(Obj());
        board.tag = "body";
        // The "body" object moving right at 10 reaches the gift at x = 3 within the half second.
        board.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        GiftBox gift = Make<GiftBox>("gift");
        Body(gift.gameObject, 3);
        gift.starExplosion = Tagged("star");
        Host.Run(0.5f);
        Assert.False(gift);
        Assert.Equal(1, Count("star"));
        Assert.True(gun.gift.activeSelf);
        Assert.Equal("15s", gun.gift.GetComponent<Timer>().text.text);
        Host.Press(KeyCode.F);
        Host.Frame(0.02f);
        // While the gift is active, one F press fires two or three missiles; after it expires, a
        // press fires exactly one.
        Assert.InRange(Count("characterMissile"), 2, 3);
        // The countdown reads 10s after 5 of its 15 seconds; after the full 15 the panel hides and
        // the slider reads 0.
        Host.Run(5f);
        Assert.Equal("10s", gun.gift.GetComponent<Timer>().text.text);
        Host.Run(10f);
        Assert.False(gun.gift.activeSelf);
        Assert.Equal(0, gun.gift.GetComponent<Slider>().value);
        int before = Count("characterMissile");
        Host.Press(KeyCode.F);
        Host.Frame(0.02f);
        Assert.Equal(before + 1, Count("characterMissile"));
        // Calling GiftCharacter directly restarts the power-up, so one second later the slider
        // reads 15 - 1 = 14.
        gun.GiftCharacter();
        Host.Run(1f);
        Assert.Equal(14, gun.gift.GetComponent<Slider>().value);
    }

    /// <summary>
    /// Attaches CountStars to the level-complete object with three unlit stars; generators starts
    /// active so the tests can check that it gets switched off.
    /// </summary>
    CountStars LevelComplete(CharacterLife life, CountEnemyMissed missed)
    {
        CountStars stars = life.levelComplete.AddComponent<CountStars>();
        stars.stars = new[] { Obj(false), Obj(false), Obj(false) };
        stars.bulletsUsedText = Text();
        stars.totalCoinsText = Text();
        stars.generators = Obj();
        stars.player = life.gameObject;
        stars.countEnemyMissed = missed;
        return stars;
    }

    static int Lit(CountStars stars) => System.Array.FindAll(stars.stars, s => s.activeSelf).Length;

    [Fact]
    public void J12_KillsScoreAndTheTargetEndsTheLevelOnceSavingTheResults()
    {
        PlayerPrefs.SetInt(PlayerPrefsCons.TARGET_ACHIEVEMENT, 20);
        PlayerPrefs.SetInt(PlayerPrefsCons.REWARDED_SCORE, 5);
        PlayerPrefs.SetInt(PlayerPrefsCons.TOTAL_COINS, 7);
        PlayerPrefs.SetInt(PlayerPrefsCons.HIGHESTSCORE, 10);
        Gun().bulletsFired = 12;
        CharacterLife life = Player();
        // The object tagged "enemy" overlaps the missed counter at x = -20, so one miss is counted
        // on the first frame.
        CountEnemyMissed missed = Body(Obj(), -20).AddComponent<CountEnemyMissed>();
        Body(Obj(), -20).tag = "enemy";
        CountStars stars = LevelComplete(life, missed);
        Host.Frame(0.1f);
        // The first frame starts hitScore at the saved reward of 5 and clears that pref.
        Assert.Equal(5, life.hitScore);
        Assert.Equal("5", life.scoreText.text);
        Assert.Equal(0, PlayerPrefs.GetInt(PlayerPrefsCons.REWARDED_SCORE));
        Assert.Equal(1, missed.enemyMissed);

        // Fourteen kills reach 19 of the target 20; the fifteenth ends the level.
        for (int kill = 0; kill < 14; kill++) life.UpdateScore();
        Assert.False(life.levelComplete.activeSelf);
        life.UpdateScore();
        Assert.True(life.levelComplete.activeSelf);
        // Coins reach 7 + 15 = 22 for the 15 kill points, the 12 shots are saved under the level's
        // key, the best score rises from 10 to 20, and the leaderboard flag is set.
        Assert.Equal(22, PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS));
        Assert.Equal(12, PlayerPrefs.GetInt(PlayerPrefsCons.BULLETS_USED + 20));
        Assert.Equal(20, PlayerPrefs.GetInt(PlayerPrefsCons.HIGHESTSCORE));
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsCons.CHECK_LEADERBOARD));
        // A kill after the level has ended adds no coins.
        life.UpdateScore();
        Assert.Equal(22, PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS));
        Host.Run(1f, 0.1f);
        Assert.False(life.gameObject.activeSelf);
        // One miss out of a target of 20 lights all three stars.
        Assert.Equal(3, Lit(stars));
        Assert.Equal("TOTAL COINS : 22", stars.totalCoinsText.text);
    }

    [Fact]
    public void LevelEndKeepsAHigherBestScoreAndTheLeaderboardFlag()
    {
        PlayerPrefs.SetInt(PlayerPrefsCons.HIGHESTSCORE, 50);
        Gun();
        CharacterLife life = Player();
        Host.Frame(0.1f);
        // With no target saved, ten kills end the level, but the saved best of 50 is kept and the
        // leaderboard flag stays unset.
        for (int kill = 0; kill < 10; kill++) life.UpdateScore();
        Assert.True(life.levelComplete.activeSelf);
        Assert.Equal(50, PlayerPrefs.GetInt(PlayerPrefsCons.HIGHESTSCORE));
        Assert.Equal(0, PlayerPrefs.GetInt(PlayerPrefsCons.CHECK_LEADERBOARD));
    }

    /// <summary>
    /// Rows give target, misses, expected lit stars, expected saved best, and the next level's
    /// target. Misses of 1 or 2 out of 20 light 3 or 2 stars, and the best of 2 becomes 3 or stays
    /// 2. Twenty misses out of 100 light 1 star, and the best stays 2. The level after target 20 is
    /// 30, and the one after 100 is 150.
    /// </summary>
    [Theory]
    [InlineData(20, 1, 3, 3, 30)]
    [InlineData(20, 2, 2, 2, 30)]
    [InlineData(100, 20, 1, 2, 150)]
    public void J13_StarsRateTheShareMissedKeepTheBestAndUnlockTheNextLevel(int target, int enemies, int lit, int saved, int next)
    {
        PlayerPrefs.SetInt(PlayerPrefsCons.TARGET_ACHIEVEMENT, target);
        PlayerPrefs.SetInt(PlayerPrefsCons.ACHIEVEMENT + target, 2);
        PlayerPrefs.SetInt(PlayerPrefsCons.BULLETS_USED + target, 33);
        PlayerPrefs.SetInt(PlayerPrefsCons.CURRENT_LEVEL_NUMBER, 4);
        CharacterLife life = Player();
        CountStars stars = LevelComplete(life, Obj().AddComponent<CountEnemyMissed>());
        stars.countEnemyMissed.enemyMissed = enemies;
        // Activating the panel starts its end-of-level logic.
        stars.gameObject.SetActive(true);
        Host.Run(1f, 0.1f);
        Assert.Equal(lit, Lit(stars));
        Assert.Equal(saved, PlayerPrefs.GetInt(PlayerPrefsCons.ACHIEVEMENT + target));
        Assert.StartsWith("BULLETS USED : 33", stars.bulletsUsedText.text);
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsCons.UNLOCK_ACHIEVEMENT_LEVEL + next));
        // The current level number goes from 4 to 5.
        Assert.Equal(5, PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_LEVEL_NUMBER));
        Assert.False(stars.generators.activeSelf);
    }

    [Fact]
    public void J14_PauseOpensAndClosesFromButtonsAndKeysSavingTheScoreAndHidingObjectsOnResume()
    {
        CharacterLife life = Player();
        Pause pause = Clickable<Pause>();
        pause.closeMenu = Button();
        pause.menu = Obj(false);
        pause.disable = new[] { Obj() };
        Host.Frame(0.1f);
        // One kill makes the score 1, and pausing saves it both as the last score and as coins,
        // which start at 0.
        life.UpdateScore();
        Click(pause);
        Assert.True(pause.menu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsCons.LASTSCORE));
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS));
        // Escape closes the menu, restores time scale 1 and hides the objects in disable; Q pauses
        // again.
        Host.Press(KeyCode.Escape);
        Host.Frame(0.1f);
        Assert.False(pause.menu.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.disable[0].activeSelf);
        Host.Press(KeyCode.Q);
        Host.Frame(0.1f);
        Assert.Equal(0, Time.timeScale);
        Click(pause.closeMenu);
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.menu.activeSelf);
    }

    [Fact]
    public void J18_TutorialStepsFollowEachOtherAndTheEndStartsTheGenerator()
    {
        LoadNextTut step = Clickable<LoadNextTut>();
        step.nextTut = Obj(false);
        TutorialType type = Make<TutorialType>();
        type.properTut = Obj(false);
        TutorialEnd end = Make<TutorialEnd>();
        end.generator = Obj(false);
        end.tut = Obj();
        Host.Frame(0.1f);
        // On start, TutorialType shows the proper tutorial.
        Assert.True(type.properTut.activeSelf);
        Click(step);
        // Clicking a step hides it at once, and the next step appears within 1.2 s.
        Assert.False(step.gameObject.activeSelf);
        Assert.False(step.nextTut.activeSelf);
        Host.Run(1.2f, 0.1f);
        Assert.True(step.nextTut.activeSelf);
        Assert.False(end.generator.activeSelf);
        Host.Run(1f, 0.1f);
        // The generator starts within the following second, and the tutorial object is destroyed.
        Assert.True(end.generator.activeSelf);
        Assert.False(end.tut);
    }

    [Fact]
    public void J19_EffectsSpinBlastExpireShowRibbonsAndMusicLoops()
    {
        Rotate spin = Make<Rotate>();
        BlastScript blast = Make<BlastScript>();
        blast.missile = Tagged("missile");
        DestroyTimer timed = Make<DestroyTimer>();
        ShowParticles particles = Make<ShowParticles>();
        (particles.ribbons, particles.master) = (Obj(false), Obj());
        ScoreAdded added = Make<ScoreAdded>();
        added.ribbons = Obj(false);
        LoopingMusicChoose music = Make<LoopingMusicChoose>();
        AudioSource source = music.gameObject.AddComponent<AudioSource>();
        music.audios = new[] { new AudioClip(), new AudioClip() };
        // The time scale is set to zero so the first frame can show that something in the scene
        // resets it to 1.
        Time.timeScale = 0;
        Host.Frame(0.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.True(particles.ribbons.activeSelf && added.ribbons.activeSelf);
        Assert.Contains(source.clip, music.audios);
        Assert.True(source.isPlaying);
        Host.Frame(0.1f);
        Assert.Equal(2160, spin.transform.rotation.eulerAngles.z, 1);
        Host.Run(1f, 0.1f);
        // The blast object is gone within a second, and its missile prefab stands at y = 10.
        Assert.False(blast);
        Assert.Equal(10, GameObject.FindWithTag("missile").transform.position.y);
        Host.Run(1f, 0.1f);
        // The timed object is destroyed by about 2.2 s, and the ribbons and their owners are
        // hidden by about 3.2 s.
        Assert.False(timed);
        Host.Run(1f, 0.1f);
        Assert.False(particles.ribbons.activeSelf || particles.master.activeSelf);
        Assert.False(added.ribbons.activeSelf || added.gameObject.activeSelf);
        (source.clip, source.isPlaying) = (null, false);
        Host.Run(41f, 0.1f);
        Assert.Contains(source.clip, music.audios);
        Assert.True(source.isPlaying);
    }
}
