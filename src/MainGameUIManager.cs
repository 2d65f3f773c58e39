/*
 * Runs the in-game menus of a Unity scene. It shows and hides the pause, tutorial, game-over and
 * store panels, toggles sound, and loads scenes to retry, replay or return to the main menu. Most
 * actions also call SingletonManager.CheckForAd with a small number that differs by action. The
 * sound choice, the hand-animation count and the coin total are read from PlayerPrefs. Start
 * publishes this component through a static instance. ListOfVectors is a serializable holder for
 * three float coordinates.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Marked serializable so Unity can save its three public float fields; the empty constructor does
/// no setup.
/// </summary>
[System.Serializable]
public class ListOfVectors
{
    public float xPos;
    public float yPos;
    public float zPos;

    public ListOfVectors()
    {
        
    }
}

public class MainGameUIManager : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject tutorialMenu;
    public GameObject oneMoreChanceMenu;
    public GameObject gameOverMenu;
    public GameObject storeUIMenu;
    public Button nextLevelBtn;
    public Text currencyCount;
    /// <summary>
    /// Update rewrites every entry with the saved coin total on every frame.
    /// </summary>
    public Text[] coinsText;

    public Text currentSCore;
    public Text highScore;

    /// <summary>
    /// If any of these objects is active in the hierarchy, UIFlagActive returns true.
    /// </summary>
    public GameObject[] checkBeforeShotObject;

    public GameObject levelCompleteUI;
    public GameObject levelFailedUI;
    [Header("Sound Section")]
    public GameObject soundOn;
    public GameObject soundOff;

    /// <summary>
    /// This stays null until Start has run on a MainGameUIManager.
    /// </summary>
    public static MainGameUIManager instance = null;

    public GameObject handAnim;

    void Start()
    {
        instance = this;
        // A missing "sounds" key reads as 0, so a first run takes the SoundOn branch. SoundOn
        // writes 0 and SoundOff writes 1, so the saved value repeats the last choice on each
        // start.
        if(PlayerPrefs.GetInt("sounds") == 0)
        {
            SoundOn();
        }
        else
        {
            SoundOff();
        }

        // The hand animation shows on the first three starts. The counter is 0, 1 and then 2, each
        // shown and incremented; from 3 on it stays hidden and stops counting.
        if (PlayerPrefs.GetInt("handAnim") < 3)
        {
            handAnim.SetActive(true);
            PlayerPrefs.SetInt("handAnim", PlayerPrefs.GetInt("handAnim") + 1);
        }
        else
        {
            handAnim.SetActive(false);
        }
    }

    void Update()
    {


        // Polling PlayerPrefs each frame picks up coin changes made anywhere without needing a
        // callback.
        for (int i = 0; i < coinsText.Length; i++)
        {
            coinsText[i].text = PlayerPrefs.GetInt("coins").ToString();
        }
    }

    #region UI
    public void OpenGameScreen()
    {
        pauseMenu.SetActive(false);
        tutorialMenu.SetActive(false);
        // Restores normal time after PauseGame set it to zero.
        Time.timeScale = 1;
        SingletonManager.instance.CheckForAd(3);
    }

    public void OpenTutorial()
    {
        tutorialMenu.SetActive(true);
        SingletonManager.instance.CheckForAd(3);
    }

    public void PauseGame()
    {

        pauseMenu.SetActive(true);
        if (GameManager.instance != null)
        {
            // This runs before time is frozen, so the game manager handles its quit-time work when
            // the player pauses.
            GameManager.instance.OnApplicationQuit();
        }
        Time.timeScale = 0;
        SingletonManager.instance.CheckForAd(3);
    }

    public void SoundOn()
    {
        soundOn.SetActive(false);
        soundOff.SetActive(true);
        PlayerPrefs.SetInt("sounds", 0);
        // Only active objects tagged "sounds" are found, so sources created later keep their own
        // mute state.
        GameObject[] sounds = GameObject.FindGameObjectsWithTag("sounds");
        foreach (GameObject item in sounds)
        {
            item.GetComponent<AudioSource>().mute = true;
        }
        SingletonManager.instance.CheckForAd(3);
    }
    public void SoundOff()
    {
        soundOn.SetActive(true);
        soundOff.SetActive(false);
        PlayerPrefs.SetInt("sounds", 1);
        GameObject[] sounds = GameObject.FindGameObjectsWithTag("sounds");
        foreach (GameObject item in sounds)
        {
            item.GetComponent<AudioSource>().mute = false;
        }
        SingletonManager.instance.CheckForAd(3);
    }

    public void OpenMainMenuScreen()
    {
        if (GameManager.instance != null)
        {
            // The static references are cleared before scene 0 loads so the old scene's managers
            // are not reached through them.
            GameManager.instance = null;
        }
        if (MinigameGameManager.instance != null)
        {
            MinigameGameManager.instance = null;
        }
        SceneManager.LoadScene(0);
        // LoadScene finishes on a later frame, so the state clear, the time reset and the ad check
        // still run in this frame.
        DataManager.instance.ClearGameState();
        Time.timeScale = 1;
        SingletonManager.instance.CheckForAd(1);
    }

    public void SetMenuStateToCampaign()
    {
        // Sets the menu state before scene 0 loads. Unlike OpenMainMenuScreen, this path does not
        // call ClearGameState.
        SingletonManager.instance._ms = SingletonManager.menuState.campaign;



        if (GameManager.instance != null)
        {
            GameManager.instance = null;
        }
        if (MinigameGameManager.instance != null)
        {
            MinigameGameManager.instance = null;
        }
        SceneManager.LoadScene(0);
        Time.timeScale = 1;
        SingletonManager.instance.CheckForAd(1);
    }

    public void ExtendGame()
    {
        PluginManager.instance.ShowRewardBasedVideo();
    }

    public void OpenGameEndedScoreMEnu()
    {
        oneMoreChanceMenu.SetActive(false);
        gameOverMenu.SetActive(true);
        // Saves a screenshot as ScreenShot.png, then clears the saved game state because the run
        // has ended.
        Application.CaptureScreenshot("ScreenShot.png");
        DataManager.instance.ClearGameState();
        SingletonManager.instance.CheckForAd(2);
    }

    public void PlayAgainInScoreMenu()
    {
        SceneManager.LoadScene(1);
        Time.timeScale = 1;
    }

    public void ShowLeaderBoard()
    {
        SingletonManager.instance.showLeaderboard();
    }

    public void FacebookShare()
    {
 

    }

    public void OpenStoreUI()
    {
        storeUIMenu.SetActive(true);
    }

    public void ShowAdForCoins()
    {
        // The flag is set before the same video call that ExtendGame makes without it.
        SingletonManager.instance.showAdForCoins = true;
        PluginManager.instance.ShowRewardBasedVideo();
    }

    public void BuyINAPP(int id)
    {
    }
    public void BuyNoAds()
    {
    }

    public void DisableCavas(GameObject obj)
    {
        obj.SetActive(false);
    }

    public bool UIFlagActive()
    {
        bool flag = false;
        // Every entry is checked without stopping early. An empty array returns false.
        foreach (GameObject item in checkBeforeShotObject)
        {
            if (item.activeInHierarchy)
            {
                flag = true;
            }
        }

        return flag;
    }

    public void GetBall()
    {
        SingletonManager.instance._ms = SingletonManager.menuState.ballSelection;
        SceneManager.LoadScene(0);
        Time.timeScale = 1;
        SingletonManager.instance.CheckForAd(1);
    }

    public void RetryCurrentLevel()
    {
        // Reloads the scene that is loaded now, by its build index.
        SceneManager.LoadScene(Application.loadedLevel);
        Time.timeScale = 1;
    }


    public void MiniGamePlayAgain()
    {
        // Lowers campaignLevelId by one before the current scene reloads, so the reloaded scene
        // reads the lowered value.
        SingletonManager.instance.campaignLevelId--;
        SceneManager.LoadScene(Application.loadedLevel);
        Time.timeScale = 1;
    }

    public void RestorePurchases()
    {

    }
    #endregion


    public void BuyCoins(string id)
    {

    }
}
