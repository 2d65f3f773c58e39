/*
 * Hides the assigned strip on request, and takes one health off each brick-tagged collider that
 * enters this trigger.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour
{

	public GameObject strip;

	public void DisableStrip ()
	{
		strip.SetActive (false);
	}

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.tag == "Brick") {
			var brk = col.gameObject.GetComponent<Brick> ();
			// A brick at health 1 or less is deactivated instead of being decremented.
			if (brk.Health > 1) {
				brk.Health--;
			} else { 
				col.gameObject.SetActive (false);
			}
		}
	}
}
