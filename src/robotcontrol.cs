using UnityEngine;

/// <summary>
/// A robot waiting to be picked up by the player.
/// </summary>
public class robotcontrol : MonoBehaviour {

	public GameObject  robot;
	public GameObject player;
	public GameObject levelmenager;
	private Rigidbody2D rb;
	private bool alimkontrol;
	private bool halaoradami;
	// Use this for initialization
	void Start () {
		halaoradami = false;
		alimkontrol = false;
		levelmenager = GameObject.FindWithTag ("Manager");
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// The player is found by tag on the first physics step and cached.
		if(player==null){
			player = GameObject.FindWithTag("Player");
			rb = player.GetComponent<Rigidbody2D>();
		}

	}
	void OnCollisionStay2D(Collision2D col){
		if (col.gameObject.tag == "Player") {
		Debug.Log("burada");
			if(player != null){
				
				// Pickup needs the craft fully at rest with no robot aboard. It resolves 2 s
				// later.
				if(rb.velocity.y == 0 ){
					if(rb.velocity.x == 0&&alimkontrol==false&& gemikontrol.yolcu==false){
						alimkontrol = true;
						halaoradami = true;
						Invoke ("robotalindi",2.0f);
					
					}
				}
			}
	}
	}

	void OnCollisionExit2D(Collision2D col){
		if(col.gameObject.tag == "Player"){
			halaoradami = false;
		}
	}
	/// <summary>
	/// OnCollisionExit2D clears halaoradami, so leaving within the 2 s cancels the pickup.
	/// alimkontrol keeps one pickup pending until it resolves here.
	/// </summary>
	public void robotalindi(){
		alimkontrol = false;
		if(halaoradami == true){
	
		Debug.Log ("robot alınıtor");
		gemikontrol.yolcu = true;
		levelmenager.GetComponent<levelmanager>().parkyerisec();
		levelmenager.GetComponent<levelmanager>().yolcuveparkkontrol = true;
		robot.SetActive (false);
		}
	}
}
