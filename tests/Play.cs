using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's program from scene 0 with its own data folder.
public abstract class Play : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

    protected Play()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        UnityEngine.Random.InitState(3);
        Screen.width = 600;
        Screen.height = 1000;
        Scenes.Launch();
    }

    public void Dispose() => Directory.Delete(dir, true);

    protected static GameManager Gm => GameManager.instance;
    protected static MainGameUIManager Ui => MainGameUIManager.instance;
    protected static MainMenuUIManager Menu => MainMenuUIManager.instance;

    protected static void Do(params string[] lines)
    {
        foreach (var line in lines) Commands.Execute(line);
    }

    protected static void NewGame() => Do("wait 5.1", "click PlayTheMainGame", "wait 1");

    protected static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    protected static GameObject[] Field() =>
        UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.tag == "Brick" || g.layer == Scenes.PowerUpLayer).ToArray();

    protected static void ClearField()
    {
        foreach (var g in Field()) UnityEngine.Object.Destroy(g);
        Host.Frame();
    }

    protected static GameObject Spawn(string resource, float x, float y)
    {
        var g = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(resource), new Vector3(x, y), Quaternion.identity);
        if (g.GetComponent<Brick>() is Brick b) b.isForceChanged = true;
        return g;
    }

    // A ball of the given kind, flying with the given velocity from a point.
    protected static GameObject Shoot(int kind, float x, float y, float vx, float vy)
    {
        Gm.ballVelocity = new Vector2(vx, vy);
        var ball = UnityEngine.Object.Instantiate(Scenes.balls[kind]);
        ball.transform.position = new Vector3(x, y);
        return ball;
    }

    // Runs frames until the level changes (a volley came back) or the time is up.
    protected static void UntilNextLevel(float seconds = 20)
    {
        int level = Gm.levelId;
        for (int i = 0; i < seconds / Host.frameStep && Gm.levelId == level; i++) Host.Frame();
    }

    // What the game printed with Debug.Log while the action ran.
    protected static string Logged(Action action)
    {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    protected static AudioSource Sounds => SingletonManager.instance.GetComponent<AudioSource>();
}
