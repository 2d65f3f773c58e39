/*
 * Drives one ball of a brick breaker. It takes its velocity from whichever game manager exists,
 * damages the bricks it hits, collects pickups, and slides to a shared resting point when it
 * reaches the bottom. A brick whose health is not above the hit damage is queued and destroyed
 * 0.02 s later, and a particle is spawned at once. A height check roughly once per second removes
 * a ball whose height has stopped changing. GameManager is used when its instance exists;
 * otherwise MinigameGameManager is used.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ball : MonoBehaviour {

    /// <summary>
    /// Height recorded in Start, used as the y of the resting point when the ball reaches the
    /// bottom.
    /// </summary>
    public float ballYstartPos;
	private bool stay = false;
	public GameObject particle;
	public int damage;
	public GameObject onePlus;
	/// <summary>
	/// When true, each brick hit removes 2 health instead of 1.
	/// </summary>
	public bool ifIsSpecialFor2 = false;
	public bool ishalloween = false;
	/// <summary>
	/// Adds up frame time; Update takes a height sample each time the total passes one second.
	/// </summary>
	public float delayTime;
	public float yPOs;
	public float difference;

	void Awake(){
		// The 3way deflection scales its velocity to this value.
		PlayerPrefs.SetInt ("speed", 6);
	}
    /// <summary>
    /// Sets the manager's ball velocity every time the object is enabled, not only when it first
    /// spawns.
    /// </summary>
    void OnEnable()
    {if (GameManager.instance != null)
            GetComponent<Rigidbody2D>().velocity = GameManager.instance.ballVelocity;
        else
        GetComponent<Rigidbody2D>().velocity = MinigameGameManager.instance.ballVelocity;
    }

    void Start()
    {
        PlayerPrefs.Save();
		
        ballYstartPos = gameObject.transform.position.y;
    }


	/// <summary>
	/// Queue of bricks waiting to be destroyed. DestroyBrick removes the oldest one, so each
	/// enqueue needs exactly one matching Invoke.
	/// </summary>
	Queue<GameObject> bricksToDestroy = new Queue<GameObject>();

    // Update is called once per frame
    void Update()
    {
		delayTime += Time.deltaTime;

		// Stores the current height, which doThis compares with the height 0.2 s later.
		if (delayTime > 1) {

			yPOs = gameObject.transform.position.y;
			Invoke ("doThis", 0.2f);
			delayTime = 0;
		}
        if (GameManager.instance != null)
        {
            // An exact position match means the ball has reached the manager's resting point. If a
            // level load is pending at that moment, the ball removes itself.
            if (gameObject.transform.position == GameManager.instance.pos && GameManager.instance.isLoadNextLevel == true)
            {
                gameObject.SetActive(false);
                Destroy(gameObject);
            }
        }
        else if (gameObject.transform.position == MinigameGameManager.instance.pos && MinigameGameManager.instance.isLoadNextLevel == true)
        {
            gameObject.SetActive(false);
            Destroy(gameObject);

        }
    }

	void doThis(){
		// For example, a height of 3.0 at the sample and 3.0 again 0.2 s later gives 0, so the
		// ball is destroyed; a NaN difference also destroys it.
		difference = yPOs - gameObject.transform.position.y;
		if (difference == 0 || float.IsNaN(difference)) {
		
			Destroy (gameObject);
		}
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        // Pickups: plus1 adds one to GameManager's ball count and dollar adds one saved coin. Both
        // show the onePlus effect at the pickup and remove the pickup.
        if (col.tag == "plus1")
        {
			 GameObject temp = Instantiate(onePlus);
            temp.transform.position = col.gameObject.transform.position;
			if (PlayerPrefs.GetInt ("sounds") == 1)
				SingletonManager.instance.gameObject.GetComponent<AudioSource> ().PlayOneShot (SingletonManager.instance.misc);
                col.gameObject.SetActive(false);
            Destroy(col.gameObject);
            GameManager.instance.ballCount = GameManager.instance.ballCount + 1;
        }
		if (col.tag == "dollar")
		{
			GameObject temp = Instantiate(onePlus);
			if (PlayerPrefs.GetInt ("sounds") == 1)
				SingletonManager.instance.gameObject.GetComponent<AudioSource> ().PlayOneShot (SingletonManager.instance.misc);
			temp.transform.position = col.gameObject.transform.position;
			col.gameObject.SetActive(false);
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 1);
			Destroy(col.gameObject);
			
		}
		if (col.tag == "arrow")
		{
			// Turns on the arrow's strip child and marks the power-up as used.
			col.gameObject.transform.FindChild("strip").gameObject.SetActive(true);
			col.GetComponent<PowerUp>().isUsedOnce=true;
			if(PlayerPrefs.GetInt("sounds")==1)
			{
				if (!GameManager.instance.audioSource.isPlaying.Equals(SingletonManager.instance.laserhit))
				{
					GameManager.instance.audioSource.PlayOneShot(SingletonManager.instance.laserhit);
				}
			}
		}

		if (col.tag == "3way") {
			// The random x in -2..2 and y in 1..4 always give an upward direction. The vector is
			// normalized and scaled by "speed", so (0,3) becomes (0,6).
			GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-2f,2f), Random.Range(1f,4f)).normalized * PlayerPrefs.GetInt("speed");
			if(PlayerPrefs.GetInt("sounds")==1)
			{
				if (!SingletonManager.instance.GetComponent<AudioSource>().isPlaying.Equals(SingletonManager.instance.laserhit))
				{
					SingletonManager.instance.GetComponent<AudioSource>().PlayOneShot(SingletonManager.instance.laserhit);
				}
			}
			col.GetComponent<PowerUp>().isUsedOnce=true;
		}

		// In through-ball mode in scene index 1, bricks are also damaged on trigger entry. The
		// health rule is the same as for collisions, but there is no fire-ball counting and no hit
		// sound.
		if (SingletonManager.instance.isThroughBall == true && Application.loadedLevel == 1)
		{
			if (col.gameObject.tag.Equals("Brick"))
			{		
				col.gameObject.GetComponent<Animator>().ResetTrigger("blink");
				col.gameObject.GetComponent<Animator>().SetTrigger("blink");
				
				Brick brick = col.gameObject.GetComponent<Brick>();

				int times = 0;
				if (this.ifIsSpecialFor2){
					times = 2;
				}else{
					times = 1;
				}
				// A brick survives only if its health is above the damage. Health 3 with damage 2
				// drops to 1; health 2 with damage 2 breaks.
				if (brick.Health > times){
					brick.Health = brick.Health - times;
				}else{
						// The brick waits in bricksToDestroy until its DestroyBrick runs 0.02 s later; each
						// break queues its own brick.
						bricksToDestroy.Enqueue(col.gameObject);
						Invoke("DestroyBrick", 0.02f);
						GameObject temp = Instantiate (particle);
						temp.transform.position = col.gameObject.transform.position;
				}
			}
		}
    }



	/// <summary>
	/// Runs once for each queued brick: it destroys the oldest one and plays the brick-hit sound if
	/// sounds are on.
	/// </summary>
	void DestroyBrick(){
		Destroy (bricksToDestroy.Dequeue ());
		if (PlayerPrefs.GetInt ("sounds") == 1)
			SingletonManager.instance.gameObject.GetComponent<AudioSource> ().PlayOneShot (SingletonManager.instance.brickHit);
	}

    void OnCollisionEnter2D(Collision2D col)
    {
		if (col.gameObject.tag.Equals("Brick"))
		{		
			col.gameObject.GetComponent<Animator>().ResetTrigger("blink");
			col.gameObject.GetComponent<Animator>().SetTrigger("blink");

			Brick brick = col.gameObject.GetComponent<Brick>();

			int times = 0;
			if (this.ifIsSpecialFor2){
					times = 2;
			}else{
				times = 1;
			}
			if (brick.Health > times){
					brick.Health = brick.Health - times;
				// In fire-ball mode, hits on a surviving brick are counted up to 4. The hit that
				// finds the count at 4 spawns both blast effects and resets the count, so every
				// fifth surviving hit blasts.
				if(SingletonManager.instance.isFireBall==true && brick.colissionCount<4 )
				{
					col.gameObject.GetComponent<Brick>().colissionCount++;
				}
				else if(SingletonManager.instance.isFireBall==true && brick.colissionCount==4)
				{
					GameObject temp= Instantiate(SingletonManager.instance.blasing);
					temp.transform.position =col.gameObject.transform.position;
					GameObject temp1= Instantiate(SingletonManager.instance.blastingPartical);
					temp1.transform.position =col.gameObject.transform.position;
					brick.colissionCount=0;
					
				}
				
				if(PlayerPrefs.GetInt("sounds")==1)
				{
					if(!SingletonManager.instance.gameObject.GetComponent<AudioSource>().isPlaying.Equals(SingletonManager.instance.wallHit))
					{
						SingletonManager.instance.gameObject.GetComponent<AudioSource>().PlayOneShot(SingletonManager.instance.wallHit);
					}
				}
			}else{

                    bricksToDestroy.Enqueue(col.gameObject);
                        Invoke("DestroyBrick", 0.02f);
                    GameObject temp = Instantiate (particle);
                    temp.transform.position = col.gameObject.transform.position;
			}
		}

        // On reaching the bottom, the ball stops. The first ball to land, while ballFreez is
        // false, sets the shared resting point and moves the character image there. Every ball
        // that lands then tweens to that point in 0.2 s.
        if (col.gameObject.tag.Equals("Bottom"))
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            if (GameManager.instance != null)
            {
                if (GameManager.instance.ballFreez == false)
                {
                    GameManager.instance.pos = gameObject.transform.position;

                    // The landing x is kept, but y is reset to the start height so the ball rests
                    // where it was launched.
                    GameManager.instance.pos.y = ballYstartPos;
                    GameManager.instance._tempBallPosX = GameManager.instance.pos.x;
                    GameManager.instance.ballFreez = true;

                    // The character ends up 0.4708 to the right of the resting x, moving there
                    // over 0.5 s.
                    GameManager.instance.characterImage.transform.positionTo(0.5f,
                   new Vector3(GameManager.instance._tempBallPosX + 0.4708f, GameManager.instance.characterImage.transform.position.y));


                }

                gameObject.transform.positionTo(0.2f, GameManager.instance.pos);
            }
            else
            {
                if (MinigameGameManager.instance.ballFreez == false)
                {
                    MinigameGameManager.instance.pos = gameObject.transform.position;

                    MinigameGameManager.instance.pos.y = ballYstartPos;
                    MinigameGameManager.instance._tempBallPosX = MinigameGameManager.instance.pos.x;
                    MinigameGameManager.instance.ballFreez = true;
                    MinigameGameManager.instance.characterImage.transform.positionTo(0.5f,
                    new Vector3(MinigameGameManager.instance._tempBallPosX + 0.4708f, MinigameGameManager.instance.characterImage.transform.position.y));
                }

                gameObject.transform.positionTo(0.2f, MinigameGameManager.instance.pos);
            }
        }
        // Wall hits play their sound without the isPlaying check used for bricks.
        if (col.gameObject.tag == "wall")
        {
            if(PlayerPrefs.GetInt("sounds") == 1)
                SingletonManager.instance.gameObject.GetComponent<AudioSource>().PlayOneShot(SingletonManager.instance.wallHit);
        }
    }
		
}
