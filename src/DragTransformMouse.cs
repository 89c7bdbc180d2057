/*
 * Lets the mouse drag this object. A press stores its distance from the camera, Update then places
 * it where the pointer's ray reaches that distance, and release ends the drag and zeroes its
 * velocity.
 */
using UnityEngine;

public class DragTransformMouse : MonoBehaviour {
	 
	/// <summary>
	/// Static, so every instance of this script shares one flag.
	/// </summary>
	public static bool dragging=false;
	
	
	float distance;
	Color mouseOverColor = Color.blue;
	Color originalColor = Color.yellow;
	bool permanentDisable=true;

	void OnMouseEnter()
	{
	}
	
	void OnMouseExit()
	{
	}
	
	void OnMouseDown()
	{
		distance = Vector3.Distance(transform.position, Camera.main.transform.position);
		
		dragging = true;
	}

	void OnMouseUp()
	{


		dragging=false;
		gameObject.rigidbody2D.velocity=new Vector3(0,0,0);
	}
	
	void Update()
	{
		if(dragging)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			Vector3 point = ray.GetPoint(distance);
			transform.position = point;
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
	}
	public void DisableDragging(){
		permanentDisable=false;
		dragging = false;
	}
}
