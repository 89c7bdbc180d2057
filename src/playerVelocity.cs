/*
 * Does the same for the lower paddle, keeping y from -5.48 to -0.2. It stores the speed in this
 * class's own static velocity_of_player, separate from the green one.
 */
using UnityEngine;

public class playerVelocity : MonoBehaviour {
	private Vector2 positionLastFrame;

	public static Vector2 velocity_of_player;

	void Start () 
	{
		
		positionLastFrame = transform.position;
		
		
		
	}
	
	
	
	// Update is called once per frame
	void Update () 
	{
		
		
		
		gameObject.transform.position= new Vector2(Mathf.Clamp(transform.position.x,-2.87f,2.87f),Mathf.Clamp(transform.position.y,-5.48f,-0.2f));
		

		rigidbody2D.velocity=new Vector2(0,0);
	}
	
	void FixedUpdate()
	{
		Vector2 temp = transform.position;
		
		velocity_of_player = (temp - positionLastFrame) / Time.deltaTime;
		
		positionLastFrame = transform.position;
	}
}
