/*
 * Walks the level through its robots in order. Start activates Robotlar[0], and parkyerisec shows
 * Parkyerleri[say] once robotcontrol reports a pickup. robotsec, called from
 * gemikontrol.yolcubirak, advances to the next robot or calls kazandin after the last one.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelmanager : MonoBehaviour {
	public GameObject[] Robotlar;
	public GameObject[] Parkyerleri;
	public GameObject player;
	private int kactane;
	private int sayidus;
	public Text kactanetext;
	public bool yolcuveparkkontrol;
	public static int say;
	// Use this for initialization
	void Start () {
		kactane = Robotlar.Length;
		yolcuveparkkontrol = false;
		say = 0;
		Robotlar[say].SetActive(true);
		sayidus = kactane;
	}
	
	// Update is called once per frame
	void Update () {
		kactanetext.text = string.Empty + sayidus;

		kactane = Robotlar.Length;
		Debug.Log ("say" + say);
		Debug.Log ("kactane" + kactane);
	}

	public void parkyerisec(){
		if(yolcuveparkkontrol==false&&gemikontrol.kontrol==true){
		
			yolcuveparkkontrol = true;
			Parkyerleri[say].SetActive(true);
			
		}
	}

	public void robotsec(){
		if(yolcuveparkkontrol==true&&gemikontrol.kontrol==true){
			yolcuveparkkontrol = false;
		// With three robots, say goes 0, 1, 2, and the drop-off after robot 2 wins the level.
		if(say < kactane-1){
			say ++;

				sayidus--;

			Robotlar[say].SetActive(true);
		}
			else{
				Debug.Log ("level tamamlandı");
				player.GetComponent<gemikontrol>().kazandin();
			
			}
		}
	}
}
