using UnityEngine;

/// <summary>
/// The campaign scene's manager; a Ball falls back to it when no GameManager exists.
/// </summary>
public class MinigameGameManager : MonoBehaviour
{
    public Vector2 ballVelocity;
    public Vector3 pos;
    public bool isLoadNextLevel = false;
    public bool ballFreez = false;
    public float _tempBallPosX;
    public GameObject characterImage;

    public static MinigameGameManager instance = null;

    void Awake()
    {
        instance = this;
    }
}
