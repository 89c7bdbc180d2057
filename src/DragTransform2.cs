/*
 * Moves the two-player paddles from touches on each physics step. Touches above the "upperHalf"
 * object move green, only when GameMode is 1, and touches below move red. The two finger ids are
 * tracked so that one finger does not steer both paddles. An ending touch resets them to 4000 and
 * 10000, which differ, so the next touch is let through. Touch_enabled is static so that the pause
 * menu can freeze this input.
 */
using UnityEngine;
using UnityEngine.UI;
public class DragTransform2 : MonoBehaviour{
	
	public static bool Touch_enabled;
	float distance;
	public static bool dragging1=false;
	int fingerID_red,fingerID_green;
	
	
	public Text playerRed_Text,playerGreen_Text;
	public Transform playerRed_trans,playerGreen_trans;
	int no_of_touches;
	
	private GameObject upperHalf,lowerHalf;

	// Use this for initialization
	void Start () {
		// The two negative starting ids differ, so the first touch is allowed to move a paddle.
		fingerID_green =-2;
		fingerID_red=-4;
		upperHalf=GameObject.Find("upperHalf");
		lowerHalf=GameObject.Find("lowerHalf");
		Touch_enabled=true;
	}
	
	void FixedUpdate () {
		no_of_touches =Input.touchCount;

		// touchCount is never below 0, so only Touch_enabled decides here.
		if(no_of_touches > -1 && Touch_enabled)
		{
			for (int i=0;i<no_of_touches;i++) {
				Touch touch = Input.GetTouch(i);

				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				Vector3 point1 = ray.GetPoint(distance);
				if(point1.y>upperHalf.transform.position.y)
				{
					if(PlayerPrefs.GetInt("GameMode")==1 )
					{
						if(touch.phase == TouchPhase.Ended)
						{
							fingerID_green=4000;
							fingerID_red=10000;
						}
						else fingerID_green = touch.fingerId;

						if(!fingerID_red.Equals(fingerID_green))
						{

							playerGreen_trans.position=point1;
						}
					
					}
				}
				
				if(point1.y<upperHalf.transform.position.y )
				{
					if(touch.phase == TouchPhase.Ended)
					{
						fingerID_green=4000;
						fingerID_red=10000;
					}
					else fingerID_red = touch.fingerId;

					if(!fingerID_red.Equals(fingerID_green))
					{


					playerRed_trans.position=point1;

					// Keeps red at least 0.5 below the line. For example, with the line at 0 and a
					// touch at -0.2, the paddle ends at -0.7.
					if( playerRed_trans.position.y >= upperHalf.transform.position.y-0.5f)
					{
						Debug.Log("RED TRANSFORM");
						playerRed_trans.position = new Vector2(playerRed_trans.position.x, playerRed_trans.position.y - 0.5f);
					}
					}
				}
				else{
					// A touch on or above the line still clears both ids when it ends.
					if(touch.phase == TouchPhase.Ended)
					{
						fingerID_green=4000;
						fingerID_red=10000;
					}
				}
				
				Debug.Log("finger id red "+fingerID_red);
				Debug.Log("finger id green "+fingerID_green);
				
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		
		
	}
	
	
	
}
