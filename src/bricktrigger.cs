using UnityEngine;

public class bricktrigger : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// A laser hit consumes the laser, adds 1 to count and 100 to score, then removes this
		// brick.
		if(col.gameObject.tag=="laser")
		{
			Destroy(col.gameObject);

			PlayerPrefs.SetInt("count",PlayerPrefs.GetInt("count")+1);
			PlayerPrefs.SetInt("score" ,PlayerPrefs.GetInt("score")+100);
			PlayerPrefs.Save();
			Destroy(gameObject);
		}

	}
}
