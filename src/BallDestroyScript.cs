/*
 * A MonoBehaviour whose lifecycle methods and Destroy method all have empty bodies.
 */
using UnityEngine;

public class BallDestroyScript : MonoBehaviour
{

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	void Destroy ()
	{
	}

	void OnEnable ()
	{
	}

	void OnDisable ()
	{
	}
}
