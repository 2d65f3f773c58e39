/*
 * Tints the particle system a random colour from the shared palette, then removes the object after
 * five seconds.
 */
using UnityEngine;

public class DestoyParticle : MonoBehaviour
{

	void Start ()
	{

		GetComponent<ParticleSystem> ().startColor = SingletonManager.instance.colOfParticles [Random.Range (0, SingletonManager.instance.colOfParticles.Length)];

		Destroy (gameObject, 5);
	}

	void Update ()
	{
	
	}
}
