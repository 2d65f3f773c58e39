/*
 * Tracks a pig's health from collisions with objects that have a Rigidbody2D. A Bird destroys it
 * at once and plays its clip at the pig's position. Any other body deals damage in proportion to
 * its speed. The pig switches to the hurt sprite once it has taken more than 30 damage and is
 * destroyed at zero health.
 */
using UnityEngine;

public class Pig: MonoBehaviour {

    public float Health = 150f;

    public Sprite SpriteShownWhenHurt;

    float ChangeSpriteHealth;


	// Use this for initialization
	void Start () 
    {
	    ChangeSpriteHealth = Health - 30f;
	}
	
	
	void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.GetComponent<Rigidbody2D>() == null) return;

        if (col.gameObject.tag == "Bird")
        {
            AudioSource.PlayClipAtPoint (GetComponent<AudioSource> ().clip, transform.position);
            Destroy (gameObject);
            return;
		}

        // Damage is ten times the other body's speed, so 2 units per second deals 20.
        float TotalDamageTaken = col.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude * 10;

        Health -= TotalDamageTaken;

        if (TotalDamageTaken >= 10f)
        {
			GetComponent<AudioSource> ().Play ();
        }

        if (Health < ChangeSpriteHealth)
        {
            GetComponent<SpriteRenderer>().sprite = SpriteShownWhenHurt;
        }
        if (Health <= 0)
        {
			Destroy(gameObject);
        }
    }
}
