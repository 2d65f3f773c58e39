/*
 * Destroys any object entering this trigger that is tagged with the configured tag or "dollar".
 */
using UnityEngine;

public class DestroyPowerUp : MonoBehaviour {

	public string tag;

	void Start () {
	
	}

	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == tag || col.tag == "dollar") {
			Destroy (col.gameObject);
		}
	}
}
