/*
 * Each frame, moves this object horizontally by a fraction of the main camera's horizontal
 * movement since the previous frame.
 */
using UnityEngine;

public class ParallaxScrolling : MonoBehaviour {

    Camera camera;
    public float ParallaxFactor;

	// Use this for initialization
	void Start () {
        camera = Camera.main;
        previousCameraTransform = camera.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 distance = camera.transform.position - previousCameraTransform;
        distance.y = 0;
        distance.z = 0;
        // With ParallaxFactor 4, a camera step of 2 moves this object by 0.5.
        transform.position += distance / ParallaxFactor;
        previousCameraTransform = camera.transform.position;
	}

    private Vector3 previousCameraTransform;



}
