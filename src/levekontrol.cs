/*
 * Drives the level-select screen. Start reads the flags "level2" to "level24", which
 * gemikontrol.kazandin sets to 1 when the previous level is won. It shows k2 to k24 only for
 * levels whose flag is still 0. Each public levelN method plays the click clip, shows the loading
 * object and loads the scene named by the number N. Scene "1" has no flag or k object here, so
 * nothing gates its method.
 */
using UnityEngine;

public class levekontrol : MonoBehaviour {
	/// <summary>
	/// One object per level from 2 to 24; kN is active while "levelN" is 0 and hidden once that
	/// level is unlocked.
	/// </summary>
	public GameObject k2;
	public GameObject k3;
	public GameObject k4;
	public GameObject k5;
	public GameObject k6;
	public GameObject k7;
	public GameObject k8;
	public GameObject k9;
	public GameObject k10;
	public GameObject k11;
	public GameObject k12;
	public GameObject k13;
	public GameObject k14;
	public GameObject k15;
	public GameObject k16;
	public GameObject k17;
	public GameObject k18;
	public GameObject k19;
	public GameObject k20;
	public GameObject k21;
	public GameObject k22;
	public GameObject k23;
	public GameObject k24;
	/// <summary>
	/// Hidden on Start and shown by every level method just before the scene load.
	/// </summary>
	public GameObject loading;
				
	/// <summary>
	/// Copies of the unlock flags, read once in Start. A later change in PlayerPrefs is not seen
	/// until the scene starts again.
	/// </summary>
	private int ik2;
	private int ik3;
	private int ik4;
	private int ik5;
	private int ik6;
	private int ik7;
	private int ik8;
	private int ik9;
	private int ik10;
	private int ik11;
	private int ik12;
	private int ik13;
	private int ik14;
	private int ik15;
	private int ik16;
	private int ik17;
	private int ik18;
	private int ik19;
	private int ik20;
	private int ik21;
	private int ik22;
	private int ik23;
	private int ik24;

	/// <summary>
	/// Taken from this object in Start; the level methods use it, so they must run after Start.
	/// </summary>
	private AudioSource ses;
	/// <summary>
	/// Clip played on every level method call.
	/// </summary>
	public AudioClip button;


	// Use this for initialization
	void Start () {
		// Hidden first, so the overlay starts inactive whatever its state in the scene.
		loading.SetActive (false);
		ses = GetComponent<AudioSource> ();
		// PlayerPrefs.GetInt returns 0 for a key never set, so a fresh install starts with every
		// kN shown.
		ik2 = PlayerPrefs.GetInt ("level2");
		ik3 = PlayerPrefs.GetInt ("level3");
		ik4 = PlayerPrefs.GetInt ("level4");
		ik5 = PlayerPrefs.GetInt ("level5");
		ik6 = PlayerPrefs.GetInt ("level6");
		ik7 = PlayerPrefs.GetInt ("level7");
		ik8 = PlayerPrefs.GetInt ("level8");
		ik9 = PlayerPrefs.GetInt ("level9");
		ik10 = PlayerPrefs.GetInt ("level10");
		ik11 = PlayerPrefs.GetInt ("level11");
		ik12 = PlayerPrefs.GetInt ("level12");
		ik13 = PlayerPrefs.GetInt ("level13");
		ik14 = PlayerPrefs.GetInt ("level14");
		ik15 = PlayerPrefs.GetInt ("level15");
		ik16 = PlayerPrefs.GetInt ("level16");
		ik17 = PlayerPrefs.GetInt ("level17");
		ik18 = PlayerPrefs.GetInt ("level18");
		ik19 = PlayerPrefs.GetInt ("level19");
		ik20 = PlayerPrefs.GetInt ("level20");
		ik21 = PlayerPrefs.GetInt ("level21");
		ik22 = PlayerPrefs.GetInt ("level22");
		ik23 = PlayerPrefs.GetInt ("level23");
		ik24 = PlayerPrefs.GetInt ("level24");

		// Only 0 shows the object; any other stored value, not just 1, hides it.
		if (ik2 == 0) {
			k2.SetActive (true);
		} else {
			k2.SetActive (false);
		}
		if (ik3 == 0) {
			k3.SetActive (true);
		} else {
			k3.SetActive (false);
		}
		if (ik4 == 0) {
			k4.SetActive (true);
		} else {
			k4.SetActive (false);
		}
		if (ik5 == 0) {
			k5.SetActive (true);
		} else {
			k5.SetActive (false);
		}
		if (ik6 == 0) {
			k6.SetActive (true);
		} else {
			k6.SetActive (false);
		}
		if (ik7 == 0) {
			k7.SetActive (true);
		} else {
			k7.SetActive (false);
		}
		if (ik8 == 0) {
			k8.SetActive (true);
		} else {
			k8.SetActive (false);
		}
		if (ik9 == 0) {
			k9.SetActive (true);
		} else {
			k9.SetActive (false);
		}
		if (ik10 == 0) {
			k10.SetActive (true);
		} else {
			k10.SetActive (false);
		}
		if (ik11 == 0) {
			k11.SetActive (true);
		} else {
			k11.SetActive (false);
		}
		if (ik12 == 0) {
			k12.SetActive (true);
		} else {
			k12.SetActive (false);
		}
		if (ik13 == 0) {
			k13.SetActive (true);
		} else {
			k13.SetActive (false);
		}
		if (ik14 == 0) {
			k14.SetActive (true);
		} else {
			k14.SetActive (false);
		}
		if (ik15 == 0) {
			k15.SetActive (true);
		} else {
			k15.SetActive (false);
		}
		if (ik16 == 0) {
			k16.SetActive (true);
		} else {
			k16.SetActive (false);
		}
		if (ik17 == 0) {
			k17.SetActive (true);
		} else {
			k17.SetActive (false);
		}
		if (ik18 == 0) {
			k18.SetActive (true);
		} else {
			k18.SetActive (false);
		}
		if (ik19 == 0) {
			k19.SetActive (true);
		} else {
			k19.SetActive (false);
		}
		if (ik20 == 0) {
			k20.SetActive (true);
		} else {
			k20.SetActive (false);
		}
		if (ik21 == 0) {
			k21.SetActive (true);
		} else {
			k21.SetActive (false);
		}
		if (ik22 == 0) {
			k22.SetActive (true);
		} else {
			k22.SetActive (false);
		}
		if (ik23 == 0) {
			k23.SetActive (true);
		} else {
			k23.SetActive (false);
		}
		// The last pair: "level24" is set when scene "23" is won.
		if (ik24 == 0) {
			k24.SetActive (true);
		} else {
			k24.SetActive (false);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// None of the level methods checks an unlock flag; the only gating in this class is the kN
	/// objects set in Start.
	/// </summary>
	public void level1(){
		
		// PlayOneShot starts the clip without stopping other sounds on ses.
		ses.PlayOneShot (button);
		
		// Activated before the load call; the loaded scene replaces this one.
		loading.SetActive (true);

		// The scene name is the level number as text, matching the names gemikontrol.kazandin
		// compares with loadedLevelName.
		Application.LoadLevel ("1");
	}
	public void level2(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("2");
	}
	public void level3(){
		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("3");
	}
	public void level4(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("4");
	}
	public void level5(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("5");
	}
	public void level6(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("6");
	}
	public void level7(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("7");
	}
	public void level8(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("8");
	}
	public void level9(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("9");
	}
	public void level10(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("10");
	}
	public void level11(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("11");
	}
	public void level12(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("12");
	}
	public void level13(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("13");
	}
	public void level14(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("14");
	}
	public void level15(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("15");
	}
	public void level16(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("16");
	}
	public void level17(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("17");
	}
	public void level18(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("18");
	}
	public void level19(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("19");
	}
	public void level20(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("20");
	}
	public void level21(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("21");
	}
	public void level22(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("22");
	}
	public void level23(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("23");
	}
	public void level24(){

		ses.PlayOneShot (button);
		
		loading.SetActive (true);
		Application.LoadLevel ("24");
	}
}
