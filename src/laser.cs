using UnityEngine;

public class laser : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// A laser is removed once it reaches a height of 4 or more.
		if (transform.position.y>=4f)
		{Destroy(gameObject);
		}
	
	}
}
