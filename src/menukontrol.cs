/*
 * Runs the main menu. Start shows kazanmagorunum while "kazanma" exceeds 5, and Update rereads
 * "enerji" each frame. start spends 2 enerji to open LevelSelect, or shows enerjiyukle when fewer
 * remain.
 */
using UnityEngine;
using ControlFreak2;

public class menukontrol : MonoBehaviour {
	private int enerji;
	public GameObject enerjiyukle;
	public GameObject kazanmagorunum;
	public AudioClip button;

	private AudioSource ses;

	private int kazanma;
	// Use this for initialization
	void Start () {
		ses = GetComponent<AudioSource> ();
		kazanma = PlayerPrefs.GetInt ("kazanma");
		if(kazanma > 5){
			kazanmagorunum.SetActive(true);
		}
		else{
			kazanmagorunum.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		enerji =  PlayerPrefs.GetInt ("enerji");
	}
	public void start(){
		ses.PlayOneShot (button);
			if(enerji>=2){
				int yeniener = enerji -2;
				PlayerPrefs.SetInt("enerji",yeniener);
				Application.LoadLevel ("LevelSelect");
			}else{
				
				enerjiyukle.SetActive(true);
			}
	}
	public void moregame(){
		ses.PlayOneShot (button);
		
		Application.OpenURL ("market://search?q=pub:FenviRen");
	}
	public void kazanmakapatbuton(){
		ses.PlayOneShot (button);
		// Resetting to 0 keeps the panel hidden on later visits until kazandin sets 10 again.
		PlayerPrefs.SetInt ("kazanma", 0);
		kazanmagorunum.SetActive (false);
	}
	public void facebook(){
		ses.PlayOneShot (button);
		Application.OpenURL ("https://www.facebook.com/FenviRen/");
	}
}
