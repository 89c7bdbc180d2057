/*
 * Handles a goal trigger: when the object named puck enters, it scores for one side, shows effects
 * and text, resets the paddles and freezes play. The static iscollision is shared by every goal
 * and keeps play frozen in Update until the WaitASec coroutine clears it about four seconds later.
 * Touch input through DragTransform2 is off for the same span.
 */
using UnityEngine;
using System.Collections;

public class goal_Script : MonoBehaviour {
	
	public GameObject RedGoalParticleSystem;
	public GameObject GreenGoaldParticleSystem;
	public GameObject goalText;
	public GameObject redPaddle;
	public GameObject greePaddle;
	public GameObject puck;
	public static bool iscollision=false;
	
	
	
	
	void Awake ()
	{
		RedGoalParticleSystem.SetActive (false);
		GreenGoaldParticleSystem.SetActive (false);
		goalText.SetActive(false);
		
		
		
	}
	// Use this for initialization
	void Start () {
		
		iscollision=false;
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// While a goal is being handled, each frame zeroes the velocities and puts both paddles
		// back at their start points.
		if (iscollision==true)
		{
			
			
			puck.rigidbody2D.velocity = new Vector2(0,0);
			redPaddle.rigidbody2D.velocity = new Vector3(0,0,0);
			greePaddle.rigidbody2D.velocity= new Vector3(0,0,0);
			
			redPaddle.transform.position=new Vector2(0f,-5.36f);
			
			greePaddle.transform.position=new Vector2(0f,3.8f);
			
			
			
			
		}
		
		
		
		
		
		
		
		
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.gameObject.name=="puck")
		{
			Handheld.Vibrate();
			DragTransform2.Touch_enabled=false;
			iscollision = true;
			
			// The puck stays hidden until WaitASec brings it back.
			puck.SetActive(false);
			
			
			puck.rigidbody2D.velocity = new Vector2(0,0);
			// The side that scores depends on this object's name: BackGoal credits red, and
			// FrontGoal credits green.
			if(gameObject.name=="BackGoal")
			{
				puck.transform.position = new Vector3(0.03f,0.02f,-3);
				SfxPlayer.instance.playSound(SfxPlayer.instance.goalSound);
				GreenGoaldParticleSystem.SetActive(true);
				ScoreMangerScript.scoreRed++; 
				
				goalText.transform.rotation = Quaternion.identity;
				goalText.transform.position= new Vector2(0.03f,-0.03f);
			}
			if(gameObject.name=="FrontGoal")
			{
				
				puck.transform.position = new Vector3(0.03f,-1.47f,-3);
				SfxPlayer.instance.playSound(SfxPlayer.instance.goalSound);
				RedGoalParticleSystem.SetActive(true);
				ScoreMangerScript.scoreGreen++;
				
				goalText.transform.rotation = new Quaternion (0, 0, -180, 0);
				goalText.transform.position= new Vector2(0.03f,-1.5f);
			}
			
			// Once either side reaches 7 goals, the text stays hidden and the puck is not brought
			// back.
			if(ScoreMangerScript.scoreGreen<7 && ScoreMangerScript.scoreRed<7)
			{
				goalText.SetActive(true);
			}
			
			redPaddle.transform.position=new Vector2(0f,-5.36f);
			
			greePaddle.transform.position=new Vector2(0f,3.8f);
			
			
			StartCoroutine(WaitASec(3));
			
		}		
		
		
		
		
	}
	
	IEnumerator WaitASec(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		RedGoalParticleSystem.SetActive (false);
		GreenGoaldParticleSystem.SetActive (false);
		goalText.transform.rotation = Quaternion.identity;
		goalText.SetActive(false);
		if(ScoreMangerScript.scoreGreen<7 && ScoreMangerScript.scoreRed<7)
		{
			puck.SetActive(true); 
			SfxPlayer.instance.playSound(SfxPlayer.instance.puckSound); 
		}
		
		
		
		// The extra second keeps play frozen after the puck reappears.
		yield return new WaitForSeconds(1);
		
		
		
		iscollision = false;	
		DragTransform2.Touch_enabled=true;
		StopCoroutine(WaitASec(waitTime));
		
	}
	
	
	
}
