/*
 * Declares four GUI styles and a flag, and has a collision handler with an empty body.
 */
using UnityEngine;

public class bottom : MonoBehaviour {

	public GUIStyle replay;
	public GUIStyle home;
	public GUIStyle finish;
	public GUIStyle score;
	private bool flag;

	void OnCollisionEnter2D(Collision2D col) {
	
	}
}
