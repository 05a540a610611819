// Stand-in for the AdMob interstitial plug-in: it loads no ad and prints a line where one would show.
using System;
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour {
	public bool ShowInterstitialOnLoad;
	public void showInterstitial () => Console.WriteLine ("interstitial shows");
}
