/*
 * Moves this object to the world point under each touch, but only while that point lies below y =
 * -1, and shows the finger id in a text field.
 */
using UnityEngine;
using UnityEngine.UI;
public class DragTransform : MonoBehaviour{
	

	public static int fingerID_;
	float distance;
	public static bool dragging1=false;


	int no_of_touches;




	public Text playerRed_Text;

	
	// Update is called once per frame
	void Update () {
		no_of_touches =Input.touchCount;
		
		if(no_of_touches > 0){
						dragging1 = true;
				} else {
						dragging1 = false;
				}
		
		// With several touches, the last one handled in this loop wins, since each one overwrites
		// fingerID_ and the position.
		for (int i=0;i<no_of_touches;i++) {
			Touch touch = Input.GetTouch(i);
			fingerID_ =touch.fingerId;

			if(dragging1)
			{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				// distance is never assigned here, so GetPoint(0) returns the ray's origin.
				Vector3 point1 = ray.GetPoint(distance);
				if(point1.y<-1)
					transform.position=point1;
				playerRed_Text.text=touch.fingerId.ToString();
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
	

	}


	
	
}
