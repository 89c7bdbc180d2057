using UnityEngine;

public class PlayerModeSelection : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Mode 0 lets the AI drive this paddle, and mode 1 hands it to touch input. Any other
		// value leaves both components as set in the scene.
		if(PlayerPrefs.GetInt("GameMode")==0)
		{
			gameObject.GetComponent<AIController>().enabled=true;
			gameObject.GetComponent<DragTransform2>().enabled=false;
		}
		else if(PlayerPrefs.GetInt("GameMode")==1)
		{
			gameObject.GetComponent<AIController>().enabled=false;
			gameObject.GetComponent<DragTransform2>().enabled=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
