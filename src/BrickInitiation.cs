using UnityEngine;

public class BrickInitiation : MonoBehaviour {
	public Transform level1;
	public Transform level2;
	// Use this for initialization
	void Start () {

	}
	/// <summary>
	/// Each layout saves the other as the level, so layout 1 and layout 2 alternate.
	/// </summary>
	void level_1(){
	
		Instantiate(level1,new Vector3(0,0,0),Quaternion.identity);

		PlayerPrefs.SetInt ("level", 2);
		PlayerPrefs.Save ();

	
		
	}
	void level_2(){
		
		Instantiate(level2,new Vector3(0,0,0),Quaternion.identity);
		PlayerPrefs.SetInt ("level", 1);
		PlayerPrefs.Save ();
	}
}
