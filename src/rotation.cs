using UnityEngine;

public class rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins clockwise at 20 degrees per second, independent of frame rate.
		transform.Rotate (0,0,Time.deltaTime*-20);
	}
}
