using UnityEngine;

public class TouchDragTransform : MonoBehaviour {
	public GameObject playerRed;
	public GameObject playerGreen;
	
	// Use this for initialization
	void Start () {





	}
	
	// Update is called once per frame
	void Update () {
		int touchCount = Input.touchCount;
		if (Input.touchCount > 0) {
			for(int i=0 ; i<touchCount ; i++) {
				Touch touch = Input.GetTouch(i);
			
		if(touch.phase == TouchPhase.Moved) 
		{
				// The lower half of the screen moves the red paddle, the upper half the green one.
				if (touch.position.y<Screen.height / 2)
					
					{ 
						// ScreenToWorldPoint keeps the camera's z, so the paddle takes on the
						// camera depth as well as the touch position.
						playerRed.transform.position=Camera.main.ScreenToWorldPoint(touch.position);

					}
					if(touch.position.y>Screen.height / 2)
						
					{ 
						playerGreen.transform.position=Camera.main.ScreenToWorldPoint(touch.position);

					}
		}
			}
		}
		}	
	}
