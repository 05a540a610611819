using UnityEngine;

public class rotationters : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins counter-clockwise at 20 degrees per second, independent of frame rate.
		transform.Rotate (0,0,Time.deltaTime*20);
	}
}
