/*
 * A single instance that survives scene loads and holds game-wide settings, sounds, colors and
 * menu state. On first run it writes default player preferences, and it signs in to Unity's Social
 * API for achievements and the leaderboard. Five seconds after Awake it hides the splash, then
 * loads scene 1 or opens the home screen. Whenever scene 0 loads again, it reopens the menu that
 * _ms names and may show an interstitial ad, limited by adDelayTimer.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class SingletonManager : MonoBehaviour {

	public int campaignLevelId = 1;
	public static SingletonManager instance = null;
	public int[] levelNum;
	public enum menuState
	{
		mainMenu,
		ballSelection,
		turrial,
		campaign,
	}
	public menuState _ms;
	public GameState _gs;
	public List<ListOfVectors> _ls;
	public bool resetGameState;
	public bool isThroughBall;
	public bool isFireBall;
	public Color[] col;
	public Color[] colOfParticles;

	[Space(10)]
	public AudioClip threeway;
	public AudioClip brickHit;
	public AudioClip wallHit;
	public AudioClip laserhit;
	public AudioClip misc;
	public AudioClip gameOver;
	public bool showAdForCoins;
	public GameObject blastingPartical;
	public GameObject blasing;

	public GameObject customAdUI;

	public float adDelayTimer;
	public float ballstuckDelay;

	void Awake(){
		// This runs before the singleton check, so even a duplicate copy with resetGameState set
		// wipes every saved preference.
		if (resetGameState) {
			PlayerPrefs.DeleteAll ();
		}

		//To make this instance a singleton
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		}

		else if (instance != this) {
			Destroy (gameObject);
		}

		// maxLevel acts as the first-run marker. When it is absent, every default below is written
		// once, including ach1 to ach12 and one level key for each entry in levelNum.
		if (!PlayerPrefs.HasKey("maxLevel")) {
			PlayerPrefs.SetInt ("ballNumber", 0);
			PlayerPrefs.SetInt ("maxLevel", 1);
			PlayerPrefs.SetInt ("showAds", 1);
			PlayerPrefs.SetInt ("coins", 0);
			PlayerPrefs.SetInt ("sounds", 1);
			for (int i = 1; i < 13; i++) {
				PlayerPrefs.SetInt ("ach" + i, 0);
			}
			for (int i = 0; i < levelNum.Length; i++) {
				PlayerPrefs.SetInt ("level" + levelNum [i], 0);
			}
			PlayerPrefs.SetInt ("handAnim", 1);
		}

		_ms = menuState.mainMenu;


		Invoke ("TurnSplashOff", 5f);
	}

	void Update(){
		adDelayTimer += Time.deltaTime;
	}

	void TurnSplashOff(){

		MainMenuUIManager.instance.splash.SetActive (false);

		// PlayerPrefs.GetInt returns 0 for a missing key, so on the first run ShowCustom becomes
		// 1.
		PlayerPrefs.SetInt ("ShowCustom", (PlayerPrefs.GetInt ("ShowCustom") + 1));
		TurnCustomAdOff ();
	}
	public void TurnCustomAdOff(){

		customAdUI.SetActive (false);

		// More than one level in DataManager skips the menu and loads scene 1 directly.
		if (DataManager.instance.levelCount > 1) {
			
			SceneManager.LoadScene (1);

		} else {
			MainMenuUIManager.instance.OpenHomeScreen ();
		}

	}
	public void OpenUrl(){
		
		Application.OpenURL ("https://promo.example/app");
		Invoke ("TurnCustomAdOff", 0.5f);
	}

	// Use this for initialization
	void Start () {
		MainMenuUIManager.instance.splash.SetActive(true);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (!Social.localUser.authenticated) 
		{
			Social.localUser.Authenticate((bool success) => 
				{
					if (success)
					{
						Debug.Log("User Authenticated");
						// Local user is now authenticated
					}
					else
					{
						Debug.Log("Authentication failed.");
						// Local user couldn't be authenticated
					}
				});
		}
	}

	void OnLevelWasLoaded(int level){

		if (level.Equals (0)) {
			// The menu sync is deferred briefly instead of running inside the load callback.
			Invoke ("CallForMenuSync", 0.01f);
		}

	}



	public void CheckForAd(int id){
		// This reads the static instance's timer. Example: with showAds at 1 and 95 seconds since
		// the last ad, the ad shows and the timer resets to 0, which blocks another ad for the
		// next 90 seconds.
		if (PlayerPrefs.GetInt ("showAds") == 1 && instance.adDelayTimer > 90f) {
			PluginManager.instance.ShowInterstitial ();
			instance.adDelayTimer = 0f;
		}
	}


	/// <summary>
	/// Maps each menuState value to the single menu panel left active, then gives the ad check a
	/// chance to run.
	/// </summary>
	void CallForMenuSync(){
		if(_ms == menuState.mainMenu){
			OpenCertainMenu(true, false, false, false);
		}
		else if(_ms == menuState.ballSelection){
			OpenCertainMenu(false, false, false, true);
		}
		else if (_ms == menuState.campaign) {
			OpenCertainMenu(false, true, false, false);
		} else if (_ms == menuState.turrial) {
			OpenCertainMenu(false, false, true, false);
		}
		instance.CheckForAd (1);
	}

	void OpenCertainMenu(bool mainMenu, bool campaignMenu, bool tutorialMEnu, bool ballMenu){
		MainMenuUIManager.instance.ballsMenu.SetActive (ballMenu);
		MainMenuUIManager.instance.campaignMenu.SetActive (campaignMenu);
		MainMenuUIManager.instance.tutorialMenu.SetActive (tutorialMEnu);
		MainMenuUIManager.instance.mainMenu.SetActive (mainMenu);
	}

	public void showLeaderboard(){

		Debug.Log ("Please show the leader board");
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI ();
		}

	}

	public void UnlockScoreAchievement(string s){
		Debug.Log ("Please unlock my first achievemenst");
		if (Social.localUser.authenticated) {
			// Reporting 100 percent progress unlocks the achievement in one call. Nothing is sent
			// when the user is not signed in.
			Social.ReportProgress (s, 100.0f, (bool success) => 
				{
					if (success)
					{
						Debug.Log("Score10 Achievement Unlocked");
					}
					else
					{
						Debug.Log("Score10 achievement failed to be unlocked");
					}
				});
		}
	}
	public void PostScoreToLeaderBoard(){
		if (Social.localUser.authenticated) {
			// Sends the saved maxLevel rather than a value from the current session.
			Social.ReportScore(PlayerPrefs.GetInt("maxLevel"), GPGIds.leaderboard_max_level_reached, (bool success) => {
			});
		}
	}
}
