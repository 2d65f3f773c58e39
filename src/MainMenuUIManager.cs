using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene 0's menu panels; SingletonManager switches them and AnimEvents calls the menu buttons.
/// </summary>
public class MainMenuUIManager : MonoBehaviour
{
    public GameObject splash;
    public GameObject mainMenu;
    public GameObject ballsMenu;
    public GameObject campaignMenu;
    public GameObject tutorialMenu;

    public static MainMenuUIManager instance = null;

    void Awake()
    {
        instance = this;
    }

    public void OpenHomeScreen()
    {
        mainMenu.SetActive(true);
    }

    public void PlayTheMainGame()
    {
        SceneManager.LoadScene(1);
    }

    public void OpenBallsMenu()
    {
        mainMenu.SetActive(false);
        ballsMenu.SetActive(true);
    }
}
