/*
 * Runs a single brick. On start it sets health from the current level id when a GameManager exists
 * and isForceChanged is false. Every frame it writes that health to a child text mesh and tints
 * the sprite by health band from the shared palette. When the brick touches the bottom, through a
 * collision or, in through-ball mode in scene index 1, through a trigger, it opens the
 * one-more-chance menu, posts the score, plays the game-over sound, freezes time and destroys the
 * brick. If GameManager is absent, it only destroys the brick. SingletonManager must already exist
 * when a brick wakes, because Awake reads its palette.
 */
using UnityEngine;

public class Brick : MonoBehaviour {

	public Transform healthText;

	public Color[] col;

	/// <summary>
	/// Awake replaces this with the shared palette, and Update indexes entries 0 to 9, so that
	/// palette needs at least ten colours.
	/// </summary>
	public Color[] cololrs = new Color[10];

	/// <summary>
	/// Start overwrites this from the level id unless GameManager is absent or isForceChanged is
	/// true.
	/// </summary>
	public int Health = 2;

	public int brickType;

	public bool isForceChanged;

	public int colissionCount;

	// Use this for initialization
	void Awake () {
		cololrs = SingletonManager.instance.col;
	}

	void Start () {
		if (GameManager.instance != null && isForceChanged == false) {
			int levelID = GameManager.instance.levelId;
			// Listed milestone levels get double health, so level 50 gives 100, while any other
			// level, such as 51, gives health equal to its id.
			if (levelID == 10 || levelID == 25 || levelID == 50 || levelID == 75 || levelID == 100 || levelID == 120 || levelID == 150 || levelID == 200 || levelID == 220 ||
			     levelID == 250 || levelID == 300 || levelID == 320 || levelID == 350 || levelID == 400 || levelID == 420 || levelID == 450 ||
			    levelID == 470 || levelID == 500 || levelID == 520 || levelID == 550 || levelID == 600 || levelID ==
			    620 || levelID == 650 || levelID == 700 || levelID == 720 || levelID == 750 || levelID == 800 || levelID == 820 || levelID == 850
			    || levelID == 900)
				Health = GameManager.instance.levelId * 2;
			else
				Health = GameManager.instance.levelId ;
		}
		// Health is drawn on a child named Text, which must carry a TextMesh or Update fails.
		healthText = gameObject.transform.FindChild ("Text");
	}
	

	void Update () {

		healthText.GetComponent<TextMesh>().text = Health.ToString ();

		// The bands are below 5, 5 to 10, and then up to 20, 30, 40, 50, 100, 150, 250 and above,
		// and zero or negative health falls in the first band; for example, health 35 is above 30
		// and at most 40, so it takes colour 4.
		if (Health < 5)
			gameObject.GetComponent<SpriteRenderer>().color = cololrs[0];

		if (Health <= 10 && Health >= 5) {
			gameObject.GetComponent<SpriteRenderer>().color = cololrs[1];
		}

		if (Health > 10 && Health <= 20) {
			gameObject.GetComponent<SpriteRenderer>().color = cololrs[2];
		}

		if (Health > 20 && Health <= 30) {
			gameObject.GetComponent<SpriteRenderer>().color = cololrs[3];
		}

		if (Health > 30 && Health <= 40) {
			gameObject.GetComponent<SpriteRenderer>().color = cololrs[4];
		}

		if (Health > 40 && Health <= 50) {
			gameObject.GetComponent<SpriteRenderer>().color = cololrs[5];
		}

		if (Health > 50 && Health <= 100) {
			gameObject.GetComponent<SpriteRenderer>().color = cololrs[6];
		}

		if (Health > 100 && Health <= 150) {
			gameObject.GetComponent<SpriteRenderer>().color = cololrs[7];
		}

		if (Health > 150 && Health <= 250) {
			gameObject.GetComponent<SpriteRenderer>().color = cololrs[8];
		}

		if (Health > 250) {
			gameObject.GetComponent<SpriteRenderer>().color = cololrs[9];
		}
	}
	void OnCollisionEnter2D (Collision2D col) { 
		if (col.gameObject.tag == "Bottom") {
			if (GameManager.instance != null) {
				MainGameUIManager.instance.oneMoreChanceMenu.SetActive (true);
				SingletonManager.instance.PostScoreToLeaderBoard ();
				SingletonManager.instance.gameObject.GetComponent<AudioSource> ().PlayOneShot (SingletonManager.instance.gameOver);
				// A timeScale of 0 halts physics and scaled time until something else restores it.
				Time.timeScale = 0;
			} else {

			}
			Destroy (transform.gameObject);
		}
	}
	void OnTriggerEnter2D (Collider2D col) { 
		// Mirrors the bottom-contact handling for trigger colliders, but only in through-ball mode
		// in scene index 1.
		if (SingletonManager.instance.isThroughBall && Application.loadedLevel == 1) {
			if (col.gameObject.tag == "Bottom") {
				if (GameManager.instance != null) {
					MainGameUIManager.instance.oneMoreChanceMenu.SetActive (true);
					SingletonManager.instance.PostScoreToLeaderBoard ();
					Time.timeScale = 0;
					SingletonManager.instance.gameObject.GetComponent<AudioSource> ().PlayOneShot (SingletonManager.instance.gameOver);
				} else {

				}
				Destroy (transform.gameObject);
			}
		}
	}
}
