/*
 * On start, shows the sprite saved under ballNumber and, in through-ball mode in scene index 1,
 * makes the collider a trigger.
 */
using UnityEngine;

public class CheckForTriger : MonoBehaviour
{

	public Collider2D colider;

	public Sprite[] sp;

	public SpriteRenderer spr;

	void Start ()
	{

		if (spr != null) {
			spr.sprite = sp [PlayerPrefs.GetInt ("ballNumber")];
		}
		
		if (SingletonManager.instance.isThroughBall && Application.loadedLevel == 1) {
			colider.isTrigger = true;
		}
	}

	void Update ()
	{
	
	}
}
