/*
 * Controls the puck. On start it plays a sound, sets the animator's Start parameter for 0.1 s and
 * places the puck at its kick-off spot. Each frame it caps its speed and, near the side walls,
 * keeps its position in bounds. When it hits a paddle it adds an impulse from that paddle's
 * recorded velocity.
 */
using UnityEngine;
using System.Collections;

public class Puck_Controller : MonoBehaviour {

	Animator anim ;
	public float initialForce;
	public GameObject HumanPlayer,panel;

	public Animation animat;
	

	void Awake(){
		if(splash.currentState != "OnPlaying")
		{
			splash.screenState("OnPlaying");
			NeocortexData.Neocortex.onPauseMenuG(NeocortexData.Neocortex.AdPlacement.AdPlacement0);
			
		}
	}
	// Use this for initialization
	void Start () {

  
		SfxPlayer.instance.playSound(SfxPlayer.instance.puckSound);
		anim = gameObject.GetComponent<Animator>();
		anim.SetInteger("Start",1);
		StartCoroutine(wait());
	
		transform.position=new Vector3(0.03f,-0.74f,-4);
	}
	
	// Update is called once per frame
	void Update () {
		// Each axis is clamped on its own, so diagonal speed can reach about 42 (30·√2).
		rigidbody2D.velocity=new Vector2 (Mathf.Clamp(rigidbody2D.velocity.x,-30f,30f),
		                               Mathf.Clamp(rigidbody2D.velocity.y,-30f ,30f));
		
		// The clamp runs only once x is past ±1.73. Its x limits of ±3.36 are wider than that, so
		// it changes only pucks beyond 3.36 in x or outside -6..4.55 in y.
		if(rigidbody2D.transform.position.x < -1.73f ||rigidbody2D.transform.position.x >1.73f )
		{
			rigidbody2D.transform.position = new Vector2 (Mathf.Clamp(rigidbody2D.transform.position.x, -3.36f,3.36f),
			                                              Mathf.Clamp(rigidbody2D.transform.position.y, -6f,4.55f));
		}
	}
		IEnumerator wait(){
		yield return new WaitForSeconds(0.1f);
		anim.SetInteger("Start",0);
		StopCoroutine(wait());		
	
	}

	void OnCollisionEnter2D(Collision2D col) {
		SfxPlayer.instance.playSound(SfxPlayer.instance.collisionSound);
		if (col.gameObject.name == "playerRed") {

			// The paddle's velocity, scaled by 40, is added as an impulse on top of the physics
			// bounce. Only objects named exactly playerRed or playerGreen push the puck this way.
			rigidbody2D.AddForce(playerVelocity.velocity_of_player*40, ForceMode2D.Impulse);
		}
		if (col.gameObject.name == "playerGreen") {
			rigidbody2D.AddForce(playerGreenScript.velocity_of_player*40, ForceMode2D.Impulse);
		
		}
		
	}


}
