/*
 * Spawns one of two level prefabs at the world origin and records in PlayerPrefs which level comes
 * next.
 */
using UnityEngine;

public class BrickInitiation : MonoBehaviour {
	public Transform level1;
	public Transform level2;
	// Use this for initialization
	void Start () {

	}
	void level_1(){
	
		Instantiate(level1,Vector3.zero,Quaternion.identity);

		// Stores 2 here and level_2 stores 1, so the saved value alternates between the two calls.
		PlayerPrefs.SetInt ("level", 2);
		PlayerPrefs.Save ();

	
		
	}
	void level_2(){
		
		Instantiate(level2,Vector3.zero,Quaternion.identity);
		PlayerPrefs.SetInt ("level", 1);
		PlayerPrefs.Save ();
	}
}
