/*
 * Tests that build small scenes from bare game objects, advance them with Host.Frame and Host.Run,
 * and check what each game component did to positions, prefs, health, sprites or lifetimes. Put,
 * Box and Mover build the objects; Mover gives a tagged body on the ball layer moving straight up,
 * so it meets colliders placed above it through the stub physics. A destroyed object is checked by
 * comparing it with null.
 */
using System.Linq;
using Gamelogic.Grids;
using Gamelogic.Grids.Examples;
using UnityEngine;
using Xunit;

// The components a scene attaches, each run by the frame loop with the objects it expects.
public class ComponentTests : Play
{
    static T Put<T>(string name, float x = 0, float y = 0, string tag = "Untagged") where T : Component, new()
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y);
        return g.AddComponent<T>();
    }

    /// <summary>
    /// Square box of side size centred on the object: a 0.5 box at (0, 1) spans x -0.25 to 0.25 and
    /// y 0.75 to 1.25.
    /// </summary>
    static BoxCollider2D Box(Component c, float size, bool trigger = false)
    {
        var box = c.gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(size, size);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Name and tag are both the given tag; the velocity (0, speed) sends its 0.2 box straight up
    /// for a positive speed.
    /// </summary>
    static GameObject Mover(string tag, float x, float y, float speed, bool trigger = false)
    {
        var body = Put<Rigidbody2D>(tag, x, y, tag);
        body.gameObject.layer = Scenes.BallLayer;
        body.velocity = new Vector2(0, speed);
        Box(body, 0.2f, trigger);
        return body.gameObject;
    }

    [Fact]
    public void PoolPrewarmsOneBallPerLevelGrowsWhenAllowedAndElseGivesNull()
    {
        NewGame();
        Gm.levelId = 3;
        var pool = Put<PoolingObjects>("Pool");
        pool.ball = Host.Asset(new GameObject("Pooled"));
        Host.Frame();
        Assert.Equal(3, pool.pooledObjects.Count);
        Assert.All(pool.pooledObjects, b => Assert.False(b.activeSelf));
        Assert.Same(pool.pooledObjects[0], pool.GetPooledBalls());
        // With every pooled ball active none is free, which is what makes the next call add a
        // fourth.
        foreach (var b in pool.pooledObjects) b.SetActive(true);
        Assert.NotNull(pool.GetPooledBalls());
        Assert.Equal(4, pool.pooledObjects.Count);
        pool.willGrow = false;
        Assert.Null(pool.GetPooledBalls());
    }

    [Fact]
    public void ParallaxFollowsTheCameraSidewaysDividedByItsFactor()
    {
        NewGame();
        var layer = Put<ParallaxScrolling>("Layer", 1, 1);
        layer.ParallaxFactor = 2;
        Host.Frame();
        Camera.main.transform.position += new Vector3(2, 3);
        Host.Frame();
        // The camera moved by (2, 3); x is the start 1 plus 2 divided by the factor 2, and y keeps
        // its 1 although the camera rose.
        Assert.Equal(new Vector3(2, 1), layer.transform.position);
    }

    [Fact]
    public void CameraFitsItsSizeToTheAspect()
    {
        // Screen size is static; each case sets both sides before making a fresh camera, whose
        // aspect is width over height, and starts it at size 3.
        foreach (var (w, h, size) in new[] { (600, 1000, 5f), (1080, 1920, 4.6f), (900, 1200, 3f) })
        {
            Screen.width = w;
            Screen.height = h;
            var cam = Put<Camera>("Cam");
            cam.orthographicSize = 3;
            cam.gameObject.AddComponent<CameraFixAspectRatio>();
            Host.Frame();
            Assert.Equal(size, cam.orthographicSize);
        }
    }

    [Fact]
    public void ParticleTakesASharedColourAndGoesAfterFiveSeconds()
    {
        var p = Object.Instantiate(SingletonManager.instance.blastingPartical);
        Host.Frame();
        Assert.Contains(p.GetComponent<ParticleSystem>().startColor, SingletonManager.instance.colOfParticles);
        // 4.9 s is still inside the five seconds, and the further 0.2 s takes the total to 5.1 s,
        // past them.
        Host.Run(4.9f);
        Assert.False(p == null);
        Host.Run(0.2f);
        Assert.True(p == null);
    }

    [Fact]
    public void LaserScoresOnABrickAndIsRemovedHigherUp()
    {
        var target = Put<bricktrigger>("Target", 0, 1);
        Box(target, 0.5f);
        // The hitting laser's top edge starts at 0.1 and rises 5 per second, so it reaches the
        // target's lower edge at 0.75 after 0.13 s, inside the 0.5 s run; the one at x 2 never
        // enters the target's x range of -0.25 to 0.25.
        var hit = Mover("laser", 0, 0, 5, true);
        var miss = Mover("laser", 2, 0, 5, true);
        hit.AddComponent<laser>();
        miss.AddComponent<laser>();
        Host.Run(0.5f);
        Assert.True(hit == null && target == null);
        Assert.Equal((1, 100), (PlayerPrefs.GetInt("count"), PlayerPrefs.GetInt("score")));
        Assert.False(miss == null);
        // At its set speed of 5 the second laser is near y 2.5 while still present and near y 4.5
        // when it must be gone.
        Host.Run(0.4f);
        Assert.True(miss == null);
    }

    [Fact]
    public void BottomRemovesItsPowerUpAndDollarsAndTheDestroyerItsTags()
    {
        NewGame();
        ClearField();
        var plus = Spawn(Constants.plus1, -1, -3.2f);
        var dollar = Spawn(Constants.dollar, 0, -3.2f);
        var arrow = Spawn(Constants.arrowUpDown, 1, -3.2f);
        var destroyer = Put<Destroyer>("Destroyer", 0, 2);
        // The destroyer needs a body because the physics stub skips pairs where neither collider
        // has one, and being kinematic it stays in place.
        destroyer.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        Box(destroyer, 5, true);
        // Four 0.5 squares at x -1.5, -0.5, 0.5 and 1.5, y 2, all inside the 5-wide trigger
        // centred on (0, 2), each named and tagged alike; only Other is expected to survive.
        var victims = new[] { "Bird", "Pig", "Brick", "Other" }.Select((t, i) => Box(Put<SpriteRenderer>(t, i - 1.5f, 2, t), 0.5f)).ToArray();
        Host.Run(0.1f);
        Assert.True(plus == null && dollar == null);
        Assert.False(arrow == null);
        Assert.Equal(new[] { true, true, true, false }, victims.Select(v => v == null));
    }

    [Fact]
    public void PigTakesTenTimesTheSpeedShowsHurtAndDiesToABird()
    {
        var pig = Put<Pig>("Pig");
        Box(pig, 1);
        var audio = pig.gameObject.AddComponent<AudioSource>();
        pig.gameObject.AddComponent<SpriteRenderer>();
        pig.SpriteShownWhenHurt = new Sprite();
        Host.Frame();
        // This rock's top edge starts at -1.4 and meets the pig's box at -0.5 after about 0.23 s,
        // within the 0.3 s run.
        Mover("Rock", -0.3f, -1.5f, 4);
        Host.Run(0.3f);
        // Speed 4 costs 40 and the later speed 0.5 costs 5, so 110 and then 105 mean the pig
        // started at 150.
        Assert.Equal(110, pig.Health, 3);
        Assert.Same(pig.SpriteShownWhenHurt, pig.GetComponent<SpriteRenderer>().sprite);
        // At 0.5 per second this rock needs 1.8 s to reach the pig, hence the 2 s run.
        Mover("Rock", 0.3f, -1.5f, 0.5f);
        Host.Run(2);
        Assert.Equal(105, pig.Health, 3);
        Assert.Single(audio.played);
        Mover("Bird", 0, -1.5f, 4);
        Host.Run(0.3f);
        Assert.True(pig == null);
    }

    [Fact]
    public void AnimationEventsSwitchMenusRemoveTheirObjectAndBallSpriteFollowsTheChoice()
    {
        Do("wait 5.1");
        var events = Put<AnimEvents>("Button");
        events.BallMenu();
        Assert.True(Menu.ballsMenu.activeSelf);
        var plus = Object.Instantiate(Scenes.balls[0].GetComponent<Ball>().onePlus);
        Host.Run(0.6f);
        Assert.True(plus == null);
        events.OpenMainGame();
        Host.Frame();
        Assert.Equal(1, Application.loadedLevel);

        // ballNumber indexes the list given as sp, so 2 must yield _ballsList[2] on the first
        // frame.
        PlayerPrefs.SetInt("ballNumber", 2);
        var check = Put<CheckForTriger>("Preview");
        check.sp = Gm._ballsList;
        check.spr = check.gameObject.AddComponent<SpriteRenderer>();
        check.colider = Box(check, 1);
        Host.Frame();
        Assert.Same(Gm._ballsList[2], check.spr.sprite);
        Assert.False(check.colider.isTrigger);
    }

    [Fact]
    public void WithoutAGameManagerABallFollowsTheMinigameManagerAndPlayAgainStepsBack()
    {
        var mini = Put<MinigameGameManager>("Minigame");
        mini.ballVelocity = new Vector2(0, -8);
        mini.characterImage = new GameObject("Character");
        // The bottom strip spans x -4 to 4 and y -3.95 to -2.95; a ball falling at the 8 per
        // second of ballVelocity would reach it from y 0 within about 0.37 s, inside the 0.7 s
        // run.
        Box(Put<bottom>("Bottom", 0, -3.45f, "Bottom"), 1).size = new Vector2(8, 1);
        var ball = Object.Instantiate(Scenes.balls[0]);
        ball.transform.position = new Vector3(1, 0);
        Host.Run(0.7f);
        Assert.Equal((new Vector3(1, 0), true, 1f), (mini.pos, mini.ballFreez, mini._tempBallPosX));
        Assert.Equal(new Vector3(1, 0), ball.transform.position);
        mini.isLoadNextLevel = true;
        Host.Run(0.3f);
        Assert.True(ball == null);
        Assert.Equal(1.4708f, mini.characterImage.transform.position.x, 3);

        Do("click PlayTheMainGame", "wait 1");
        var old = Gm;
        SingletonManager.instance.campaignLevelId = 5;
        Do("click MiniGamePlayAgain", "wait 0.1");
        Assert.Equal(4, SingletonManager.instance.campaignLevelId);
        Assert.True(old == null && Gm != null);
    }

    [Fact]
    public void HexWorldScalesEachBlockToTheRedOfTheHeightMap()
    {
        var world = Put<HexWorld>("World");
        world.heightMap = new Texture2D(4, 4);
        for (int x = 0; x < 4; x++)
            for (int y = 0; y < 4; y++) world.heightMap.SetPixel(x, y, new Color(0.5f, 0, 0));
        // Every pixel has red 0.5 except (0, 0), set to zero red after the fill, so the block at
        // point (0, 0) alone gets the small height.
        world.heightMap.SetPixel(0, 0, new Color(0, 0, 0));
        var blocks = new[] { (0, 0), (1, 0), (0, 1), (1, 1) }.Select(p =>
        {
            var block = new GameObject("Block");
            world.Grid[new FlatHexPoint(p.Item1, p.Item2)] = block.transform;
            return block;
        }).ToArray();
        // A null transform in the grid must only be logged with its point, while the frame still
        // completes.
        world.Grid[new FlatHexPoint(2, 0)] = null;
        string log = Logged(Host.Frame);
        Assert.Equal(new Vector3(1, 0.01f, 1), blocks[0].transform.localScale);
        Assert.All(blocks.Skip(1), b => Assert.Equal(new Vector3(1, 2, 1), b.transform.localScale));
        Assert.Contains("block is null (2, 0)", log);
    }
}
