using UnityEngine;

/// <summary>
/// Only holds a kontrol flag. Start and Update do nothing.
/// </summary>
public class rotatigemi : MonoBehaviour {
	public bool kontrol;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
