using UnityEngine;

public class reklam : MonoBehaviour {
	public AdmobVNTIS_Interstitial AI;
	/// <summary>
	/// Set by gemikontrol before a scene load. It is cleared before showing, so one request gives
	/// one ad.
	/// </summary>
	public static bool reklamac;
	// Use this for initialization
	void Start () {
		if (reklamac) {
						reklamac  = false;
						AI.showInterstitial ();	
				}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		Debug.Log ("reklam" + AI.GetComponent<AdmobVNTIS_Interstitial> ().ShowInterstitialOnLoad);
		if (reklamac) {
						reklamac  = false;
						AI.showInterstitial ();	
				}
	}

}
