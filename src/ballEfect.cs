/*
 * A brief blast area that destroys itself 0.1 seconds after Start. Each brick it touches blinks
 * and loses one health. A brick at 1 health or less is instead destroyed 0.02 seconds later, with
 * a hit sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class ballEfect : MonoBehaviour {


	Queue<GameObject> bricksToDestroy = new Queue<GameObject> ();
	// Use this for initialization
	void Start () {

		Invoke ("Disable", 0.1f);
	}
	
	void Disable () {
		Destroy (this.gameObject);


	}

	void OnTriggerEnter2D(Collider2D col){

		if (col.gameObject.tag.Equals ("Brick")) {

			col.gameObject.GetComponent<Animator>().ResetTrigger("blink");
			col.gameObject.GetComponent<Animator>().SetTrigger("blink");

			Brick b = col.gameObject.GetComponent<Brick> ();

			if (b.Health > 1) {
				b.Health = b.Health - 1;
			} else {
				// The queue matches each delayed DestroyBrick call, in order, with the brick that
				// scheduled it.
				bricksToDestroy.Enqueue (col.gameObject);
				Invoke ("DestroyBrick", 0.02f);
			}
		}

	}
	void DestroyBrick(){
		if (PlayerPrefs.GetInt ("sounds") == 1) {
			(SingletonManager.instance.GetComponent<AudioSource> ()).PlayOneShot (SingletonManager.instance.brickHit);
		}
		Destroy (bricksToDestroy.Dequeue ());
	}
}
