/*
 * Runs the player craft for one level. Update counts zaman down, colours the fuel slider and,
 * while the static kontrol is true, turns CF2Input W/S/D/A into Rigidbody2D forces, with W burning
 * fuel. Collision handlers end the run through die, which locks input and schedules kaybettin.
 * Resting on "BenzinAl" refills fuel and pauses the clock. Resting still on "Hedef" while yolcu is
 * set schedules yolcubirak, which pays 50 "para" and asks levelmanager.robotsec for the next
 * robot. The statics yolcu, kontrol and zamankontrol are shared with levelmanager and
 * robotcontrol, and levelmanager calls kazandin after the last drop-off.
 */
using UnityEngine;
using UnityEngine.UI;

using ControlFreak2;

public class gemikontrol : MonoBehaviour {
public AudioSource jetpackAudio;
public AudioSource benzin;
	public AudioSource levelup;
	public string leveladi;
	public GameObject menu;
	public GameObject controlcanvas;
	private Animator anim;


	/// <summary>
	/// Set by robotcontrol.robotalindi when a robot is picked up and cleared by yolcubirak. A
	/// drop-off at "Hedef" needs it true and a new pickup needs it false.
	/// </summary>
	public static bool  yolcu;
private Rigidbody2D rb;
public float speed;
public float zaman;
private float flamelimit;
public GameObject cam;
public GameObject kirikcam;
public GameObject flame;
public GameObject patlama;
public GameObject carpisma;
public GameObject yolcualma;
	public GameObject robotolum;
public GameObject manager;
	public static bool kontrol;
public Slider benzingostergesi;
public Image fill;
	public Text zamantext;
	public Text paratext;
	/// <summary>
	/// True once the run has ended; it stops the countdown and blocks refuelling.
	/// </summary>
	public static bool zamankontrol;
	public bool benzinmolasi;
	public int ekle;
	public int reklamkac;
	public int reklampref;
	void Start () {
		benzinmolasi = false;


		controlcanvas.SetActive (true);

		levelup.enabled = false;

		benzin.enabled = false;
	
		jetpackAudio.enabled = false;
					anim = menu.GetComponent<Animator> ();
		// Statics keep their values across scene loads, so Start must reset them or a replay would
		// begin locked or still carrying a robot.
		zamankontrol = false;
		yolcu = false;
		benzingostergesi.value = 100;
		flamelimit = 0;
		flame.transform.localScale = new Vector3(0,1,1);
		kontrol = true;
		cam.SetActive(true);
		kirikcam.SetActive(false);
		rb = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
		paratext.text = string.Empty + PlayerPrefs.GetInt ("para");

		// Counts down in seconds and shows the truncated value: at zaman 9.99 the text reads 9.
		if(zaman>=0&&zamankontrol==false&&benzinmolasi==false){
			zaman-= Time.deltaTime;
			zamantext.text = string.Empty + (int)zaman;
		}
		// Clamping to 0 with zamankontrol set stops the countdown, so die is reached once from
		// here.
		if(zaman<0){
			zamankontrol = true;
			zaman = 0;
			    zamantext.text = string.Empty + (int)zaman;
			die ();
		}
		Debug.Log (yolcu);

		if(flamelimit>1){
			flamelimit = 1;
		}

		// Thresholds are above 65 green, above 30 up to 65 yellow, and 30 or below red; exactly 65
		// is yellow.
		if(benzingostergesi.value > 65){
			fill.color = Color.green;
		}
		if(benzingostergesi.value > 30 && benzingostergesi.value <= 65){
			fill.color = Color.yellow;
		}
		if(benzingostergesi.value <= 30){
			
			fill.color = Color.red;
		}
		if(benzingostergesi.value <= 0){
			die ();
			
		}
		if(kontrol==true){
		// Thrust uses speed*5 and drains 5 fuel per second, so the starting 100 lasts 20 seconds
		// of held W.
		if(CF2Input.GetKey(KeyCode.W)){
			rb.AddForce(transform.up*speed*5f);
			flame.transform.localScale = new Vector3(1f,1,1);
				benzingostergesi.value -= Time.deltaTime * 5;
			}
		if(CF2Input.GetKeyDown(KeyCode.W)){
				jetpackAudio.enabled = true;
				jetpackAudio.volume = 0.5f;
		}
		if(CF2Input.GetKeyUp(KeyCode.W)){
			flame.transform.localScale = new Vector3(0,1,1);
				jetpackAudio.enabled = false;
				jetpackAudio.volume = 0.5f;
		}

		
		if(CF2Input.GetKey(KeyCode.S)){
				rb.AddForce(-transform.up*speed*5f);
			}
		if(CF2Input.GetKey(KeyCode.D)){
			
				rb.AddForce(transform.right*speed*2f);
			}
		
		if(CF2Input.GetKey(KeyCode.A)){
			
				rb.AddForce(-transform.right*speed*2f);
			}

		}
		}

		void OnCollisionEnter2D(Collision2D col){
		// An enemy hit only kills when either velocity component exceeds 0.8 in size: (0.5, -0.9)
		// kills, (0.5, 0.5) does not.
		if(col.gameObject.tag == "Dusman"){
				if(rb.velocity.y < -0.8f || rb.velocity.y > 0.8f||rb.velocity.x < -0.8f || rb.velocity.x > 0.8f){
					Instantiate(carpisma,transform.position,transform.rotation);
					kontrol = false;
					zamankontrol = true;
					cam.SetActive(false);
					kirikcam.SetActive(true);
					flame.transform.localScale = new Vector3(0,1,1);
					die ();
					
				}
			}
				if(col.gameObject.tag == "Asit"){

			kontrol = false;
			cam.SetActive(false);
			kirikcam.SetActive(true);
			flame.transform.localScale = new Vector3(0,1,1);
			zamankontrol = true;
				die ();
			}

			if (col.gameObject.tag == "Robot") {
			Instantiate (robotolum, col.transform.position, transform.rotation);
				die ();
		
				Destroy (col.gameObject);
			}

			if(col.gameObject.tag == "Varil"){
				Instantiate(patlama,col.transform.position,transform.rotation);
				Destroy(col.gameObject);

			kontrol = false;
			cam.SetActive(false);
			kirikcam.SetActive(true);
			flame.transform.localScale = new Vector3(0,1,1);
			zamankontrol = true;
				die ();
			}
		}


		/// <summary>
		/// Shared ending that locks input and timer, swaps cam for kirikcam, silences audio and
		/// shows the fail menu through kaybettin after 2 seconds.
		/// </summary>
		public void die (){
		kontrol = false;
		zamankontrol = true;
		cam.SetActive(false);
		kirikcam.SetActive(true);
		flame.transform.localScale = new Vector3(0,1,1);
			benzin.enabled = false;
		
			jetpackAudio.enabled = false;
			Invoke ("kaybettin", 2f);


}
		void OnCollisionStay2D(Collision2D col){


			if(col.gameObject.tag == "BenzinAl"&& zamankontrol==false){
				// Refills 10 per second while the run is live, so going from 40 to 100 takes 6
				// seconds.
				benzingostergesi.value += Time.deltaTime * 10;
				if(benzingostergesi.value<100){
					benzin.enabled = true;
				}
				else{
					benzin.enabled = false;
				}
				benzinmolasi = true;

			}
			if(col.gameObject.tag == "Hedef"){
				// A drop-off needs the craft exactly at rest on both axes. The target is destroyed
				// in this frame and the payout follows 2 seconds later.
				if(rb.velocity.y == 0 ){
					if(rb.velocity.x == 0&&yolcu==true){
						Invoke ("yolcubirak",2.0f);
					Destroy(col.gameObject);
				}
				}
			}


			if(col.gameObject.tag == "Asit"){

			kontrol = false;
			cam.SetActive(false);
			kirikcam.SetActive(true);
			flame.transform.localScale = new Vector3(0,1,1);
			zamankontrol = true;
			die ();
			}	
		}

		void OnCollisionExit2D(Collision2D col){
			if(col.gameObject.tag == "BenzinAl"){
				benzin.enabled = false;
				benzinmolasi=false;
			}
		}

		/// <summary>
		/// Clears yolcu first so the next robot can be picked up, then advances levelmanager and
		/// adds 50 to "para".
		/// </summary>
		public void yolcubirak(){
		yolcu = false;
			manager.GetComponent<levelmanager>().robotsec();
			ekle = PlayerPrefs.GetInt ("para") + 50;
			PlayerPrefs.SetInt ("para", ekle);
	}
		

		public void kaybettin(){
		controlcanvas.SetActive (false);
			jetpackAudio.enabled = false;
			zamankontrol = true;
			anim.SetBool ("Fail",true);
	}
		/// <summary>
		/// Sets "kazanma" to 10, which menukontrol reads as above 5 to show its win panel, and adds
		/// 2 "enerji".
		/// </summary>
		public void kazandin(){
		controlcanvas.SetActive (false);
			jetpackAudio.enabled = false;
			zamankontrol = true;
			levelup.enabled = true;
			anim.SetBool ("Win",true);
			PlayerPrefs.SetInt ("kazanma", 10);
			int kacenerji = PlayerPrefs.GetInt ("enerji");

			int yeniener = kacenerji + 2;
			PlayerPrefs.SetInt ("enerji", yeniener);




		// A scene named "n" unlocks key "level" plus n+1, for n from 1 to 24. Scene "7" sets
		// "level8" to 1, which levekontrol reads.
		leveladi = Application.loadedLevelName;

			if(leveladi == "1"){
				PlayerPrefs.SetInt ("level2", 1);
			}
			if(leveladi == "2"){
				PlayerPrefs.SetInt ("level3", 1);
			}				
				
			if(leveladi == "3"){
				PlayerPrefs.SetInt ("level4", 1);
			}
			if(leveladi == "4"){
				PlayerPrefs.SetInt ("level5", 1);
			}
			if(leveladi == "5"){
				PlayerPrefs.SetInt ("level6", 1);
			}
			if(leveladi == "6"){
				PlayerPrefs.SetInt ("level7", 1);
			}
			if(leveladi == "7"){
				PlayerPrefs.SetInt ("level8", 1);
			}
			if(leveladi == "8"){
				PlayerPrefs.SetInt ("level9", 1);
			}
			if(leveladi == "9"){
				PlayerPrefs.SetInt ("level10", 1);
			}
			if(leveladi == "10"){
				PlayerPrefs.SetInt ("level11", 1);
			}
			if(leveladi == "11"){
				PlayerPrefs.SetInt ("level12", 1);
			}
			if(leveladi == "12"){
				PlayerPrefs.SetInt ("level13", 1);
			}
			if(leveladi == "13"){
				PlayerPrefs.SetInt ("level14", 1);
			}
			if(leveladi == "14"){
				PlayerPrefs.SetInt ("level15", 1);
			}
			if(leveladi == "15"){
				PlayerPrefs.SetInt ("level16", 1);
			}
			if(leveladi == "16"){
				PlayerPrefs.SetInt ("level17", 1);
			}
			if(leveladi == "17"){
				PlayerPrefs.SetInt ("level18", 1);
			}
			if(leveladi == "18"){
				PlayerPrefs.SetInt ("level19", 1);
			}
			if(leveladi == "19"){
				PlayerPrefs.SetInt ("level20", 1);
			}
			if(leveladi == "20"){
				PlayerPrefs.SetInt ("level21", 1);
			}
			if(leveladi == "21"){
				PlayerPrefs.SetInt ("level22", 1);
			}
			if(leveladi == "22"){
				PlayerPrefs.SetInt ("level23", 1);
			}
			if(leveladi == "23"){
				PlayerPrefs.SetInt ("level24", 1);
			}
			if(leveladi == "24"){
				PlayerPrefs.SetInt ("level25", 1);
			}
}

	public void menugonder(){

		Application.LoadLevel ("Menu");
		reklam.reklamac = true;
	}
	/// <summary>
	/// Counts replays in "reklamkac", raising counts 0 to 3 by one. The fifth call in a row sees 4,
	/// resets it to 0 and flags an ad. In both cases a replay costs 2 "enerji" and goes to Menu
	/// when fewer than 2 remain.
	/// </summary>
	public void replay(){
			int kacenerji = PlayerPrefs.GetInt ("enerji");
			reklamkac = PlayerPrefs.GetInt ("reklamkac");
			if (reklamkac <= 3) {
				reklampref = PlayerPrefs.GetInt ("reklamkac")+1;
				PlayerPrefs.SetInt ("reklamkac", reklampref);
				if(kacenerji>=2){
				int yeniener = kacenerji - 2;
				PlayerPrefs.SetInt ("enerji", yeniener);

				Application.LoadLevel (Application.loadedLevel);
				}else{
				Application.LoadLevel ("Menu");
				}
			}else{
				PlayerPrefs.SetInt ("reklamkac", 0);
				reklam.reklamac = true;
				if(kacenerji>=2){
					int yeniener = kacenerji - 2;
				PlayerPrefs.SetInt ("enerji", yeniener);

				Application.LoadLevel (Application.loadedLevel);
				}else{
					Application.LoadLevel ("Menu");
				}
			}
	}
}
