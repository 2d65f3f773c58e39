/*
 * Drives the game as a player would, through the Play base. Each test launches from scene 0 with
 * fresh preferences. It moves simulated time with wait commands, Host.Run or Host.Frame, injects
 * touches and button clicks, and then checks scene objects, PlayerPrefs, labels, sounds and the
 * log. Most tests start with NewGame. Several then empty the field with ClearField and place
 * bricks, power-ups or balls by hand, so that a single rule can be watched on its own. The quit
 * test relies on the save carrying over between Scenes.Launch calls inside one test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game driven as a player would: frames, touches and button clicks.
public class GameplayTests : Play
{
    [Fact]
    public void LaunchWritesDefaultsShowsTheSplashThenHomeAndRestoresTheMenuPanel()
    {
        // Each test has its own data folder, so these are the values the launch itself writes.
        Assert.Equal((1, 1, 1, 0), (PlayerPrefs.GetInt("maxLevel"), PlayerPrefs.GetInt("sounds"), PlayerPrefs.GetInt("showAds"), PlayerPrefs.GetInt("coins")));
        // The splash is checked on both sides of five seconds: it is still up at 4.9 s, and by 5.1
        // s it is gone and the main menu is showing.
        Do("wait 4.9");
        Assert.True(Menu.splash.activeSelf);
        Do("wait 0.2");
        Assert.False(Menu.splash.activeSelf);
        Assert.True(Menu.mainMenu.activeSelf);

        // Starting a game and then pressing GetBall goes back to scene 0 with the balls menu open
        // instead of the main menu.
        Do("click PlayTheMainGame", "wait 1", "click GetBall", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Menu.ballsMenu.activeSelf);
        Assert.False(Menu.mainMenu.activeSelf);
    }

    [Fact]
    public void NewGameBuildsTheFirstRowAndLabels()
    {
        NewGame();
        // The first row sits one RowStep below SpawnY. It holds four to six objects, exactly one
        // of them a plus1, and no two share an x.
        var row = Field();
        Assert.InRange(row.Length, 4, 6);
        Assert.Single(row, g => g.tag == "plus1");
        Assert.All(row, g => Assert.Equal(Scenes.SpawnY - Scenes.RowStep, g.transform.position.y, 3));
        Assert.Equal(row.Length, row.Select(g => g.transform.position.x).Distinct().Count());
        Assert.Equal(("1", "1x", "1"), (Gm.currentLevelNumber.text, Gm.ballCountLabel.text, Ui.highScore.text));
        Assert.Same(Gm.ballsList[0], Gm.ballPreFab);
    }

    [Fact]
    public void ChosenBallSetsThroughAndFireModes()
    {
        // With ballNumber 3, bricks become triggers, so a ball takes one health and keeps flying
        // past.
        PlayerPrefs.SetInt("ballNumber", 3);
        NewGame();
        Assert.True(SingletonManager.instance.isThroughBall);
        Assert.All(Tagged("Brick"), g => Assert.True(g.GetComponent<BoxCollider2D>().isTrigger));
        ClearField();
        var brick = Spawn(Constants.basicBrick, 0, 0);
        brick.GetComponent<Brick>().Health = 5;
        // Fired upward from y -1 at a health-5 brick at the origin, the ball leaves it at 4 and
        // ends up above y 0.5.
        var ball = Shoot(3, 0, -1, 0, 8);
        Host.Run(0.3f);
        Assert.Equal(4, brick.GetComponent<Brick>().Health);
        Assert.True(ball.transform.position.y > 0.5f);
        // Two one-health bricks at x -0.4 and 0.4 both break under a single ball fired upward at x
        // 0.
        var pair = new[] { Spawn(Constants.basicBrick, -0.4f, -1), Spawn(Constants.basicBrick, 0.4f, -1) };
        foreach (var g in pair) g.GetComponent<Brick>().Health = 1;
        Shoot(3, 0, -2, 0, 8);
        Host.Run(0.3f);
        Assert.All(pair, g => Assert.True(g == null));

        // Play again reads ballNumber again, so setting it to 1 before the click selects the fire
        // ball and ballsList[1].
        PlayerPrefs.SetInt("ballNumber", 1);
        Do("click PlayAgainInScoreMenu", "wait 0.1");
        Assert.True(SingletonManager.instance.isFireBall);
        Assert.Same(Gm.ballsList[1], Gm.ballPreFab);
    }

    [Fact]
    public void DragShowsTheLinesAndReleaseFiresTheVolleyTowardTheMirroredPoint()
    {
        NewGame();
        Gm.ballCount = 3;
        // A began touch at (200, 300) on the 600 by 1000 screen shows every aim line, and the
        // first line ends at (5, 2).
        Host.touches.Add(new Touch { position = new Vector2(200, 300), phase = TouchPhase.Began });
        Host.Frame();
        Host.touches.Clear();
        Assert.All(Gm.line, l => Assert.True(l.gameObject.activeSelf));
        Assert.Equal(new Vector3(5, 2), Gm.line[0].positions[1]);
        // Releasing hides the lines and fires the volley one ball at a time: none at once, one
        // after 0.04 s, all three by 0.14 s.
        Do("touch 200 300");
        Assert.All(Gm.line, l => Assert.False(l.gameObject.activeSelf));
        Assert.Empty(Tagged("ball"));
        Host.Run(0.04f);
        Assert.Single(Tagged("ball"));
        Host.Run(0.1f);
        var balls = Tagged("ball");
        Assert.Equal(3, balls.Length);
        // Speed 8 along (5, 4.832), whose length is about 6.953, gives each ball an x velocity of
        // about 5.753.
        Vector2 expected = new Vector2(5, 4.832f).normalized * 8;
        Assert.All(balls, b => Assert.Equal(expected.x, b.GetComponent<Rigidbody2D>().velocity.x, 3));
    }

    [Fact]
    public void NoShotWhileAPanelIsOpenOrWhenAimingDown()
    {
        NewGame();
        // A touch with the tutorial open fires nothing. Back in the game, a touch at y 900 fires
        // nothing and one at y 300 fires a ball.
        Do("click OpenTutorial", "touch 300 300", "wait 0.2");
        Assert.Empty(Tagged("ball"));
        Do("click OpenGameScreen", "touch 300 900", "wait 0.2");
        Assert.Empty(Tagged("ball"));
        Do("touch 300 300", "wait 0.2");
        Assert.Single(Tagged("ball"));
    }

    [Fact]
    public void BrickHealthFollowsTheLevelWithMilestonesDoubledAndPicksItsColourBand()
    {
        NewGame();
        // Health comes from levelId when the brick is made: level 11 gives 11, while levels 10 and
        // 900 give double. The text label matches.
        foreach (var (level, health) in new[] { (10, 20), (11, 11), (900, 1800) })
        {
            Gm.levelId = level;
            var b = UnityEngine.Object.Instantiate(Resources.Load(Constants.circle) as GameObject).GetComponent<Brick>();
            Host.Frame();
            Assert.Equal(health, b.Health);
            Assert.Equal(health.ToString(), b.healthText.GetComponent<TextMesh>().text);
        }
        var brick = Spawn(Constants.basicBrick, 0, 0).GetComponent<Brick>();
        // Each sampled health must pick the listed col band, with edges checked at 4/5, 10/11 and
        // 250/251.
        foreach (var (health, band) in new[] { (0, 0), (4, 0), (5, 1), (10, 1), (11, 2), (30, 3), (40, 4), (50, 5), (100, 6), (150, 7), (250, 8), (251, 9) })
        {
            brick.Health = health;
            Host.Frame();
            Assert.Equal(SingletonManager.instance.col[band], brick.GetComponent<SpriteRenderer>().color);
        }
    }

    [Fact]
    public void HitsTakeOneOrTwoAndTheLastOneBreaksTheBrick()
    {
        NewGame();
        ClearField();
        var brick = Spawn(Constants.basicBrick, 0, 0).GetComponent<Brick>();
        brick.Health = 3;
        // A kind 0 ball takes the brick from 3 to 2, bounces back downward and triggers blink. A
        // kind 2 ball then breaks it, leaving a particle clone and the brickHit sound.
        var ball = Shoot(0, 0, -1, 0, 8);
        Host.Run(0.2f);
        Assert.Equal(2, brick.Health);
        Assert.True(ball.GetComponent<Rigidbody2D>().velocity.y < 0);
        Assert.Contains("blink", brick.GetComponent<Animator>().triggers);
        Shoot(2, 0, -1, 0, 8);
        Host.Run(0.2f);
        Assert.True(brick == null);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.name == "Particle(Clone)");
        Assert.Contains(SingletonManager.instance.brickHit, Sounds.played);
    }

    [Fact]
    public void FireBallBlastsOnTheFifthSurvivingHit()
    {
        PlayerPrefs.SetInt("ballNumber", 1);
        NewGame();
        ClearField();
        var brick = Spawn(Constants.basicBrick, 0, 0).GetComponent<Brick>();
        var neighbour = Spawn(Constants.basicBrick, 0.8f, 0).GetComponent<Brick>();
        brick.Health = neighbour.Health = 10;
        // Starting colissionCount at 3, the first hit costs one health and counts to 4. The next
        // hit resets the count to 0, takes the brick from 9 to 7 and takes the neighbour from 10
        // to 9.
        brick.colissionCount = 3;
        Shoot(1, 0, -1, 0, 8);
        Host.Run(0.2f);
        Assert.Equal((9, 4), (brick.Health, brick.colissionCount));
        Shoot(1, 0, -1, 0, 8);
        Host.Run(0.1f);
        Assert.Equal((7, 0, 9), (brick.Health, brick.colissionCount, neighbour.Health));
        Host.Run(0.2f);
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<ballEfect>(), e => true);
        brick.Health = neighbour.Health = 1;
        // A blasing instance placed midway at x 0.4 breaks both one-health bricks by itself.
        UnityEngine.Object.Instantiate(SingletonManager.instance.blasing).transform.position = new Vector3(0.4f, 0);
        Host.Run(0.2f);
        Assert.True(brick == null && neighbour == null);
    }

    [Fact]
    public void PowerUpsGiveABallACoinAStripAndAThreeWayAndUsedOnesGoAtTheNextLevel()
    {
        NewGame();
        ClearField();
        Spawn(Constants.plus1, 0, -1.5f);
        Spawn(Constants.dollar, 0, -0.5f);
        var arrow = Spawn(Constants.arrowLeftRight, 0, 0.5f);
        var threeWay = Spawn(Constants._3way, 0, 1.5f);
        var brick = Spawn(Constants.basicBrick, 2.4f, 0.5f).GetComponent<Brick>();
        brick.Health = 3;
        // One touch fires a ball up through a column of plus1, dollar, arrow and three-way.
        Do("touch 300 300");
        Host.Run(0.6f);
        // After the shot there are two balls and one coin, and the brick on the arrow's row drops
        // from 3 to 2 while the strip shows. The strip hides again 0.4 s later.
        Assert.Equal(2, Gm.ballCount);
        Assert.Equal(1, PlayerPrefs.GetInt("coins"));
        Assert.Empty(Tagged("plus1"));
        Assert.Equal(2, brick.Health);
        Assert.True(arrow.transform.FindChild("strip").gameObject.activeSelf);
        var v = Tagged("ball")[0].GetComponent<Rigidbody2D>().velocity;
        // At this point the first tagged ball has speed 6.
        Assert.Equal(6, v.magnitude, 3);
        Host.Run(0.4f);
        Assert.False(arrow.transform.FindChild("strip").gameObject.activeSelf);
        UntilNextLevel();
        Assert.Equal(2, Gm.levelId);
        // The used arrow and three-way are destroyed when level 2 loads.
        Assert.True(arrow == null && threeWay == null);
    }

    [Fact]
    public void AVolleyComesBackAndTheFieldMovesToTheNextLevel()
    {
        NewGame();
        var first = Field();
        Do("touch 250 300");
        // A finger held down while the volley returns must not throw, so the log is searched for
        // exception text.
        Host.touches.Add(new Touch { position = new Vector2(250, 300), phase = TouchPhase.Stationary });
        string log = Logged(() => UntilNextLevel());
        Host.touches.Clear();
        Assert.DoesNotContain("Exception", log);
        Host.Run(1);
        Assert.Equal((2, 2, "2"), (Gm.levelId, PlayerPrefs.GetInt("maxLevel"), Gm.currentLevelNumber.text));
        Assert.Empty(Tagged("ball"));
        // After the move, the launch point sits at y -2.8. The ball marker and fire position share
        // its x, and the character sits 0.4708 to its right.
        Assert.Equal(-2.8f, Gm.pos.y, 3);
        Assert.Equal((Gm.pos.x, Gm.pos.x), (Gm.ballXsPos, Gm.firePos.position.x));
        Assert.Equal(Gm.pos.x + 0.4708f, Gm.characterImage.transform.position.x, 3);
        // Surviving first-row objects have moved down one more RowStep, and four to six new ones
        // fill the spawn row.
        Assert.All(first.Where(g => g != null), g => Assert.Equal(Scenes.SpawnY - 2 * Scenes.RowStep, g.transform.position.y, 3));
        Assert.InRange(Field().Count(g => Math.Abs(g.transform.position.y - (Scenes.SpawnY - Scenes.RowStep)) < 0.01f), 4, 6);
    }

    [Fact]
    public void RowSizeGrowsWithTheLevelAndMilestoneCoinsComeOnce()
    {
        NewGame();
        // Levels 22 and 35 raise the minimum row size to 5 and 6. ClearField keeps earlier rows
        // out of the count.
        foreach (var (level, min) in new[] { (22, 5), (35, 6) })
        {
            ClearField();
            Gm.levelId = level;
            Gm.isLoadNextLevel = true;
            Host.Frame();
            Assert.InRange(Field().Length, min, 6);
        }
        // Loading level 4 twice still reads 50 coins and ach1 1, so the reward is granted once.
        foreach (var coins in new[] { 50, 50 })
        {
            Gm.levelId = 4;
            Gm.isLoadNextLevel = true;
            Host.Frame();
            Assert.Equal((coins, 1), (PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("ach1")));
        }
    }

    [Fact]
    public void AStuckBallGetsAThreeWayAndAFlatOneIsRemoved()
    {
        NewGame();
        // A ball with a tiny vertical speed stays in play, while one with none is destroyed within
        // 1.3 s. Later, one rescue three-way appears, gets used, and the stuck ball speeds past
        // 5.9.
        var stuck = Shoot(0, -2.5f, -2.5f, 8, 0.05f);
        var flat = Shoot(0, -2.5f, 0, 8, 0);
        Host.Run(1.3f);
        Assert.True(flat == null);
        Host.Run(3);
        var rescue = Assert.Single(Gm.threeWayTempList);
        Host.Run(1);
        Assert.True(rescue.GetComponent<PowerUp>().isUsedOnce);
        Assert.True(stuck.GetComponent<Rigidbody2D>().velocity.magnitude > 5.9f);
    }

    [Fact]
    public void ABrickAtTheBottomEndsTheRunAndPlayAgainStartsOver()
    {
        NewGame();
        Do("touch 300 300");
        UntilNextLevel();
        Host.Run(1);
        // Pushing every brick down 5.2 opens the one-more-chance panel on the next frame, stops
        // time and plays gameOver.
        Gm.parentOfAllBrick.position += new Vector3(0, -5.2f);
        Host.Frame();
        Assert.True(Ui.oneMoreChanceMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(SingletonManager.instance.gameOver, Sounds.played);
        Do("click OpenGameEndedScoreMEnu");
        Assert.True(Ui.gameOverMenu.activeSelf);
        Assert.Equal(1, DataManager.instance.levelCount);
        Do("click PlayAgainInScoreMenu", "wait 1");
        Assert.Equal((1, 1f), (Gm.levelId, Time.timeScale));
        Assert.InRange(Field().Length, 4, 6);
    }

    /// <summary>
    /// The fingerprint is sorted, so two snapshots compare equal whatever order FindObjectsOfType
    /// returns. Objects without a Brick or PowerUp add an empty part.
    /// </summary>
    static string Picture() => string.Join(";", Field().Select(g => g.name + g.transform.position + g.GetComponent<Brick>()?.Health + g.GetComponent<PowerUp>()?.powerUpType).OrderBy(s => s));

    [Fact]
    public void QuitSavesTheFieldAndTheNextLaunchResumesItUntilTheMainMenuClearsIt()
    {
        NewGame();
        Do("touch 200 300");
        UntilNextLevel();
        Host.Run(1);
        // Quitting during level 2 and relaunching resumes scene 1 with the same level, ball count
        // and fingerprint.
        string before = Picture();
        int balls = Gm.ballCount;
        Do("quit");
        Scenes.Launch();
        Do("wait 5.1", "wait 0.1");
        Assert.Equal((1, 2, balls), (Application.loadedLevel, Gm.levelId, Gm.ballCount));
        Assert.Equal(before, Picture());

        // Two plus1 on one spot, plus a dollar, come back from the next relaunch as exactly one
        // plus1 at that spot beside the dollar.
        foreach (var (name, x) in new[] { (Constants.plus1, -2.4f), (Constants.plus1, -2.4f), (Constants.dollar, 2.4f) })
            Spawn(name, x, 2.5f);
        Do("quit");
        Scenes.Launch();
        Do("wait 5.2");
        Assert.Single(Field(), g => g.tag == "plus1" && g.transform.localPosition == new Vector3(-2.4f, 2.5f));
        Assert.Single(Field(), g => g.tag == "dollar" && g.transform.localPosition == new Vector3(2.4f, 2.5f));

        // Leaving for the main menu before quitting makes the next launch stay in scene 0.
        Do("click OpenMainMenuScreen", "wait 0.1", "quit");
        Scenes.Launch();
        Do("wait 5.2");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Menu.mainMenu.activeSelf);
    }

    [Fact]
    public void PanelsPauseResumeSoundStoreCampaign()
    {
        NewGame();
        // Pausing stops time and writes gamestate.dat to persistentDataPath.
        Do("click PauseGame");
        Assert.True(Ui.pauseMenu.activeSelf);
        Assert.Equal((0f, 1), (Time.timeScale, DataManager.instance.levelCount));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "gamestate.dat")));
        Do("click OpenGameScreen");
        Assert.Equal((false, 1f), (Ui.pauseMenu.activeSelf, Time.timeScale));

        // The sound toggle saves sounds as 0, mutes every source tagged sounds and shows soundOff.
        // Retry restores time.
        Do("click PauseGame", "click SoundOn", "click RetryCurrentLevel", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("sounds"));
        Assert.All(Tagged("sounds"), g => Assert.True(g.GetComponent<AudioSource>().mute));
        Assert.True(Ui.soundOff.activeSelf);

        PlayerPrefs.SetInt("coins", 7);
        Do("click OpenStoreUI", "wait 0.1");
        Assert.True(Ui.storeUIMenu.activeSelf);
        Assert.All(Ui.coinsText, t => Assert.Equal("7", t.text));

        Do("click SetMenuStateToCampaign", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Menu.campaignMenu.activeSelf);
    }

    [Fact]
    public void AdsAndGameServicesGoThroughTheirStandIns()
    {
        var s = SingletonManager.instance;
        string text = Logged(() =>
        {
            NewGame();
            // Each row is (showAds, timer, expected timer). With ads on, a timer of 91 resets to 0
            // and 50 is kept. With ads off, 91 is kept.
            foreach (var (showAds, timer, after) in new[] { (1, 91f, 0f), (1, 50f, 50f), (0, 91f, 91f) })
            {
                PlayerPrefs.SetInt("showAds", showAds);
                s.adDelayTimer = timer;
                s.CheckForAd(1);
                Assert.Equal(after, s.adDelayTimer);
            }
            Do("click ShowAdForCoins", "click ExtendGame", "click ShowLeaderBoard");
        });
        Assert.True(s.showAdForCoins);
        // The rewarded ad pays nothing, and the log reports failed authentication, no
        // interstitial, no reward and no unlocked achievement.
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Assert.Contains("Authentication failed.", text);
        Assert.Contains("interstitial not shown", text);
        Assert.Contains("no reward", text);
        Assert.DoesNotContain("Achievement Unlocked", text);
    }
}
