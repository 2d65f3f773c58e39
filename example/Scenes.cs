// The host's part of the Unity editor and player for this game: the prefabs (Resources names from
// Constants), scene 0 (menu) and scene 1 (game) with inspector-like values, built as Unity would
// load them. Art is blank: sprites and clips are empty placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Balls sit on layer 8, which Assets sets to ignore itself so balls pass through each other,
    /// and power-ups on layer 11. RowStep (0.8) is both the column spacing and the row drop, and
    /// SpawnY is the height of the spawn row. Commands.Show uses the same numbers to draw its grid.
    /// </summary>
    public const int BallLayer = 8, PowerUpLayer = 11;
    public const float RowStep = 0.8f, SpawnY = 4.2f;

    // The panels of the current scene, for the text picture.
    public static readonly List<GameObject> panels = new List<GameObject>();

    /// <summary>
    /// Prefabs that Assets fills and the scene builders then hand to components. Host.Launch runs
    /// Assets before it loads scene 0, so they are set before Menu or Game reads them.
    /// </summary>
    static GameObject particle, blastParticle, blast, onePlus, brickParent;
    public static GameObject[] balls;
    static Sprite[] ballSprites;

    public static void Launch()
    {
        // Registers the builders first, because Host.Launch loads scene 0 by calling the builder
        // stored under that index.
        Host.Scene(0, Menu);
        Host.Scene(1, Game);
        Host.Launch(Assets);
    }

    /// <summary>
    /// SetParent runs before localPosition is set, so x and y are relative to the parent.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", int layer = 0)
    {
        var g = new GameObject(name) { tag = tag, layer = layer };
        g.transform.SetParent(parent?.transform);
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    /// <summary>
    /// With body set, a kinematic Rigidbody2D is added as well.
    /// </summary>
    static BoxCollider2D Box(GameObject g, float w, float h, bool trigger = false, bool body = false)
    {
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        if (body) g.AddComponent<Rigidbody2D>().isKinematic = true;
        return box;
    }

    /// <summary>
    /// Every panel goes into the panels list so that Commands.Show can list the active ones. Panels
    /// start inactive unless asked.
    /// </summary>
    static GameObject Panel(string name, GameObject parent, bool active = false)
    {
        var g = Make(name, parent: parent);
        g.SetActive(active);
        panels.Add(g);
        return g;
    }

    /// <summary>
    /// Makes a child object named name that carries a single component of type T.
    /// </summary>
    static T Label<T>(string name, GameObject parent) where T : Component, new() => Make(name, parent: parent).AddComponent<T>();

    /// <summary>
    /// The Animator stub sends method to every component of g time seconds after each time it is
    /// enabled. Host copies this list into each instantiated copy.
    /// </summary>
    static Animator Events(GameObject g, float time, string method)
    {
        var a = g.AddComponent<Animator>();
        a.events.Add(new KeyValuePair<float, string>(time, method));
        return a;
    }

    /// <summary>
    /// Runs while Host is loading, so components made here are only queued for Awake. Host.Asset
    /// then marks each tree as an asset, and Host skips assets when it wakes the queue, so prefabs
    /// get no callbacks.
    /// </summary>
    static void Assets()
    {
        Physics2D.IgnoreLayerCollision(BallLayer, BallLayer);
        brickParent = Host.Asset(new GameObject("SpritesCell"));
        particle = Host.Asset(Particle("Particle"));
        blastParticle = Host.Asset(Particle("BlastParticle"));
        blast = Make("Blast");
        Box(blast, 2.4f, 2.4f, true, true);
        blast.AddComponent<ballEfect>();
        Host.Asset(blast);
        onePlus = Make("OnePlus");
        onePlus.AddComponent<TextMesh>().text = "+1";
        onePlus.AddComponent<AnimEvents>();
        // Each "+1" copy is sent DestroyObject 0.5 s after it is enabled.
        Events(onePlus, 0.5f, "DestroyObject");
        Host.Asset(onePlus);

        string[] bricks = { Constants.basicBrick, Constants.circle, Constants.octagon, Constants.brickTriangle0,
            Constants.brickTriangle1, Constants.brickTriangle2, Constants.brickTriangle3 };
        // Brick types run from 1 to 7 in array order, and each prefab's Resources name equals its
        // Constants name; for example Constants.circle gets brickType 2.
        for (int i = 0; i < bricks.Length; i++) Host.Asset(Brick(bricks[i], i + 1), bricks[i]);
        // Power-up types 1 to 3 each carry their own tag; the arrows below are types 4 and 5.
        Host.Asset(PowerUp(Constants.dollar, "dollar", 1), Constants.dollar);
        Host.Asset(PowerUp(Constants.plus1, "plus1", 2), Constants.plus1);
        Host.Asset(PowerUp(Constants._3way, "3way", 3), Constants._3way);
        // The left-right strip is 6 wide and 0.2 tall, and the up-down strip is 0.2 wide and 10
        // tall.
        Host.Asset(Arrow(Constants.arrowLeftRight, 4, 6, 0.2f), Constants.arrowLeftRight);
        Host.Asset(Arrow(Constants.arrowUpDown, 5, 0.2f, 10), Constants.arrowUpDown);

        // Four ball prefabs, with ballSprites filled in parallel by the same index and each sprite
        // named after its ball.
        string[] names = { Constants.ball, "FireBall", "MetalBall", "ThroughBall" };
        balls = new GameObject[names.Length];
        ballSprites = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // The "ball" tag is what Commands.Show counts.
            var g = Make(names[i], tag: "ball", layer: BallLayer);
            g.AddComponent<SpriteRenderer>();
            g.AddComponent<Rigidbody2D>();
            Box(g, 0.15f, 0.15f);
            var ball = g.AddComponent<Ball>();
            ball.particle = particle;
            ball.onePlus = onePlus;
            ball.damage = 1;
            // Only index 2, "MetalBall", gets ifIsSpecialFor2.
            ball.ifIsSpecialFor2 = i == 2;
            balls[i] = Host.Asset(g);
            ballSprites[i] = new Sprite { name = names[i] };
        }
    }

    static GameObject Particle(string name)
    {
        var g = Make(name);
        g.AddComponent<ParticleSystem>();
        g.AddComponent<DestoyParticle>();
        return g;
    }

    /// <summary>
    /// CheckForTriger gets the brick's own 0.72 collider, and a TextMesh child named Text is added.
    /// </summary>
    static GameObject Brick(string name, int type)
    {
        var g = Make(name, tag: "Brick");
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<Animator>();
        var box = Box(g, 0.72f, 0.72f);
        g.AddComponent<Brick>().brickType = type;
        g.AddComponent<CheckForTriger>().colider = box;
        Label<TextMesh>("Text", g);
        return g;
    }

    /// <summary>
    /// A 0.4 trigger on PowerUpLayer, so Commands.Show finds it by layer.
    /// </summary>
    static GameObject PowerUp(string name, string tag, int type)
    {
        var g = Make(name, tag: tag, layer: PowerUpLayer);
        g.AddComponent<SpriteRenderer>();
        Box(g, 0.4f, 0.4f, true);
        g.AddComponent<PowerUp>().powerUpType = type;
        return g;
    }

    // The strip flashes along the arrow's line and its clip ends with DisableStrip.
    static GameObject Arrow(string name, int type, float w, float h)
    {
        // An arrow is a power-up tagged "arrow". Its strip child starts inactive, and once it is
        // enabled the Animator sends DisableStrip 0.3 s later.
        var g = PowerUp(name, "arrow", type);
        var strip = Make("strip", parent: g);
        Box(strip, w, h, true, true);
        strip.AddComponent<AnimationEvents>().strip = strip;
        Events(strip, 0.3f, "DisableStrip");
        strip.SetActive(false);
        return g;
    }

    /// <summary>
    /// panels is static and outlives scenes, so each builder empties it before adding the panels of
    /// its own scene.
    /// </summary>
    static void Menu()
    {
        panels.Clear();
        var sm = Make("SingletonManager", tag: "sounds");
        sm.AddComponent<AudioSource>();
        var s = sm.AddComponent<SingletonManager>();
        s.levelNum = new[] { 1, 2, 3, 4, 5 };
        s.col = new Color[10];
        // A ten-step gradient: red rises as i/9 while green falls, from (0, 1, 0.5) at i = 0 to
        // (1, 0, 0.5) at i = 9.
        for (int i = 0; i < 10; i++) s.col[i] = new Color(i / 9f, 1 - i / 9f, 0.5f);
        s.colOfParticles = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
        s.threeway = new AudioClip { name = "threeway" };
        s.brickHit = new AudioClip { name = "brickHit" };
        s.wallHit = new AudioClip { name = "wallHit" };
        s.laserhit = new AudioClip { name = "laserhit" };
        s.misc = new AudioClip { name = "misc" };
        s.gameOver = new AudioClip { name = "gameOver" };
        s.blastingPartical = blastParticle;
        s.blasing = blast;
        // The only menu panel that starts active; it hangs under SingletonManager, not under the
        // canvas.
        s.customAdUI = Panel("customAdUI", sm, true);
        Make("DataManager").AddComponent<DataManager>();
        Make("PluginManager").AddComponent<PluginManager>();
        var canvas = Make("MenuCanvas");
        var ui = canvas.AddComponent<MainMenuUIManager>();
        ui.splash = Panel("splash", canvas);
        ui.mainMenu = Panel("mainMenu", canvas);
        ui.ballsMenu = Panel("ballsMenu", canvas);
        ui.campaignMenu = Panel("campaignMenu", canvas);
        ui.tutorialMenu = Panel("tutorialMenu", canvas);
    }

    static void Game()
    {
        panels.Clear();
        // The camera sits at z = -10, looking at the z = 0 plane where everything else is placed.
        var cam = Make("Main Camera", tag: "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10);
        var camera = cam.AddComponent<Camera>();
        cam.AddComponent<CameraFixAspectRatio>();
        // The side walls are 1 wide at x = ±3.5, so their inner faces are at ±3.0, and the top
        // wall spans y 5.0 to 6.0. All three are tagged "wall".
        foreach (var (name, x, y, w, h) in new[] { ("LeftWall", -3.5f, 1.55f, 1f, 8.9f), ("RightWall", 3.5f, 1.55f, 1f, 8.9f), ("TopWall", 0f, 5.5f, 8f, 1f) })
            Box(Make(name, x, y, tag: "wall"), w, h);
        // Centred at -3.45 with height 1, its top face is at -2.95, the same height as FirePos.
        var bottom = Make("Bottom", 0, -3.45f, tag: "Bottom");
        Box(bottom, 8, 1, body: true);
        bottom.AddComponent<bottom>();
        bottom.AddComponent<DestroyPowerUp>().tag = "plus1";
        // A trigger 6 wide and 0.8 tall, so it spans y -2.7 to -1.9.
        var stuck = Make("CheckBallStuck", 0, -2.3f);
        Box(stuck, 6, 0.8f, true);
        var check = stuck.AddComponent<CheckBallStuck>();
        check.position = stuck.transform;
        // Resources.Load gives back the very prefab that Assets registered under Constants._3way,
        // which works only because Assets ran first.
        check.threeWay = (GameObject)Resources.Load(Constants._3way);
        var aim = Make("AimArea");
        var character = Make("Character", 0.4708f, -3.2f);
        character.AddComponent<SpriteRenderer>();

        var canvas = Make("GameCanvas");
        var ui = canvas.AddComponent<MainGameUIManager>();
        ui.pauseMenu = Panel("pauseMenu", canvas);
        ui.tutorialMenu = Panel("tutorialMenu", canvas);
        ui.oneMoreChanceMenu = Panel("oneMoreChanceMenu", canvas);
        ui.gameOverMenu = Panel("gameOverMenu", canvas);
        ui.storeUIMenu = Panel("storeUIMenu", canvas);
        ui.levelCompleteUI = Panel("levelCompleteUI", canvas);
        ui.levelFailedUI = Panel("levelFailedUI", canvas);
        // The two sound toggles and handAnim start active; all other game panels start hidden.
        ui.soundOn = Panel("soundOn", canvas, true);
        ui.soundOff = Panel("soundOff", canvas, true);
        ui.handAnim = Panel("handAnim", canvas, true);
        // These are the pause, tutorial, one-more-chance, game-over and store panels; the level
        // result panels and toggles are left out.
        ui.checkBeforeShotObject = new[] { ui.pauseMenu, ui.tutorialMenu, ui.oneMoreChanceMenu, ui.gameOverMenu, ui.storeUIMenu };
        ui.nextLevelBtn = Label<Button>("nextLevelBtn", canvas);
        ui.currencyCount = Label<Text>("currencyCount", canvas);
        // storeCoins is a child of storeUIMenu, so it hides with that panel.
        ui.coinsText = new[] { Label<Text>("coins", canvas), Label<Text>("storeCoins", ui.storeUIMenu) };
        ui.currentSCore = Label<Text>("currentScore", canvas);
        ui.highScore = Label<Text>("highScore", canvas);

        var gmObject = Make("GameManager", tag: "sounds");
        var gm = gmObject.AddComponent<GameManager>();
        gm.audioSource = gmObject.AddComponent<AudioSource>();
        gm.spawnTransform = new Transform[7];
        // Seven spawn points at x = -2.4 to 2.4 in steps of 0.8, all at y = SpawnY (4.2).
        for (int i = 0; i < 7; i++) gm.spawnTransform[i] = Make("Spawn" + i, -2.4f + RowStep * i, SpawnY).transform;
        gm.spawningPointsPosition = new Vector3[7];
        gm.sixPointsSelected = new List<Vector3>();
        gm.finalSpawingPoints = new List<Vector3>();
        gm.firePos = Make("FirePos", 0, -2.95f).transform;
        // Set to -RowStep, -0.8, the same step Commands.Show uses between rows.
        gm.increamentInyPos = -RowStep;
        gm.ballSpeed = 8;
        // Four empty slots.
        gm.trianglesObject = new GameObject[4];
        // Receives the empty SpritesCell asset built in Assets.
        gm._gameState = brickParent;
        // ballsList holds the prefabs and _ballsList the sprites, kept in parallel by index.
        gm.ballsList = balls;
        gm._ballsList = ballSprites;
        // BallPreview at y = -2.8, just above FirePos; BallCountLabel is made its child further
        // down.
        gm._ballPreFab = Make("BallPreview", 0, -2.8f).AddComponent<SpriteRenderer>();
        gm.blastingPartical = blastParticle;
        gm.blasing = blast;
        gm.characterImage = character;
        gm.characterAnimation = character.AddComponent<Animator>();
        gm.camera = camera;
        // Two aim lines, both inactive until something enables them.
        gm.line = new LineRenderer[2];
        for (int i = 0; i < 2; i++)
        {
            var line = Make("AimLine" + i);
            gm.line[i] = line.AddComponent<LineRenderer>();
            line.SetActive(false);
        }
        gm.ballCountLabel = Label<TextMesh>("BallCountLabel", gm._ballPreFab.gameObject);
        // The aim area is a 6 by 10 trigger at the origin, covering x -3 to 3 and y -5 to 5.
        gm.col = Box(aim, 6, 10, true);
        gm.currentLevelNumber = Label<Text>("currentLevelNumber", canvas);
        gm.top = Label<Text>("top", canvas);
    }
}
