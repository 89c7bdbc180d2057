/*
 * Keeps the green paddle inside x ±2.947 and y -0.04 to 4.24, clears its physics velocity each
 * frame, and publishes its measured speed in the static velocity_of_player.
 */
using UnityEngine;

public class playerGreenScript : MonoBehaviour {
	private Vector2 positionLastFrame;
	public static Vector2 velocity_of_player ;
	
	
	
	void Start () 
	{
		
		positionLastFrame = transform.position;
		
		
		
		
		gameObject.rigidbody2D.velocity = new Vector3(0,0,0);
		
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		
		rigidbody2D.velocity=new Vector2(0,0);
		
		gameObject.transform.position= new Vector2(Mathf.Clamp(transform.position.x,-2.947f,2.947f),Mathf.Clamp(transform.position.y,-0.04f,4.24f));
		
	}
	
	void FixedUpdate()
	{
		
		Vector2 temp = transform.position;
		
		// Moving 0.1 units in a 0.02 s step gives 5 units per second.
		velocity_of_player = (temp - positionLastFrame) / Time.deltaTime;
		
		positionLastFrame = transform.position;
		
		
	}
}
