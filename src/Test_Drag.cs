using UnityEngine;

public class Test_Drag : MonoBehaviour {
	float speed;
	// Use this for initialization
	void Start () {

		speed = 10.0f;

	
	}
	
	// Update is called once per frame
	void Update () {
		int touchCount = Input.touchCount;
		if (touchCount > 0) {
			for(int i=0 ; i<touchCount ; i++) {
				Touch touch = Input.GetTouch(i);

				if(touch.phase == TouchPhase.Moved) 
				{
					// Scales the finger's per-frame pixel delta by speed and frame time, so a 5
					// pixel drag at speed 10 and 0.02 s moves 1 unit.
					float movX = touch.deltaPosition.x * speed * Time.deltaTime;
					float movY = touch.deltaPosition.y * speed * Time.deltaTime;
					
					// Only touches in the lower half of the screen move the object.
					if(touch.position.y < Screen.height / 2)
					{
						transform.Translate(new Vector3(movX, movY, 0));
					}
					
				}	
			}

			
	   } 

	}
}
