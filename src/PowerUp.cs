using UnityEngine;

public class PowerUp : MonoBehaviour {

	/// <summary>
	/// These are plain fields read by other scripts; this class has no behaviour of its own.
	/// </summary>
	public int powerUpType;
	public bool isUsedOnce;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
