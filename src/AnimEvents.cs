/*
 * Parameterless public methods that start the main game, open the balls menu, or destroy this
 * object.
 */
using UnityEngine;

public class AnimEvents : MonoBehaviour {

    public void OpenMainGame()
    {
        MainMenuUIManager.instance.PlayTheMainGame();
    }

    public void BallMenu()
    {
        MainMenuUIManager.instance.OpenBallsMenu();
    }

    public void DestroyObject()
    {
        Destroy(gameObject);
    }
}
