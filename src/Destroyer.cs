/*
 * Destroys any object tagged Bird, Pig or Brick that enters this trigger; other tags are ignored.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col)
	{
		switch (col.gameObject.tag) {
		case "Bird":
			Destroy (col.gameObject);
			break;
		case "Pig":
			Destroy (col.gameObject);
			break;
		case "Brick":
			Destroy (col.gameObject);
			break;

		}
	}
}
