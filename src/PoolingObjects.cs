/*
 * Keeps a reusable pool of balls. Start creates one inactive ball for each unit of GameManager's
 * levelId. GetPooledBalls returns the first inactive ball and adds a new one when none is free.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolingObjects : MonoBehaviour {

	public List<GameObject> pooledObjects;
	public GameObject ball;
	public bool willGrow = true;
	public static PoolingObjects instance = null;

	void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {

		pooledObjects = new List <GameObject> ();
		for (int i = 0; i < GameManager.instance.levelId; i++) {
			GameObject obj = Instantiate (ball);
			obj.SetActive (false);
			pooledObjects.Add (obj);
		}

	}

	public GameObject GetPooledBalls() {
		for (int i = 0; i < pooledObjects.Count; i++) {
			if (!pooledObjects [i].activeInHierarchy) 
			{
				return pooledObjects [i];
			}

		}
		if (willGrow) 
		{
			GameObject obj = Instantiate (ball);
			pooledObjects.Add (obj);
			return obj;
		}
		// Reached only when willGrow is false and every pooled ball is active.
		return null;
	}
		
}
