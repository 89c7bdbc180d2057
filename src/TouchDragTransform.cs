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
						// Only the touch's x and y are taken: the paddle stays at z 0, in front of the camera.
						playerRed.transform.position=(Vector2)Camera.main.ScreenToWorldPoint(touch.position);

					}
					if(touch.position.y>Screen.height / 2)
						
					{ 
						playerGreen.transform.position=(Vector2)Camera.main.ScreenToWorldPoint(touch.position);

					}
		}
			}
		}
		}	
	}
