using UnityEngine;

/// <summary>
/// Start and Update are empty, so attaching this changes nothing in play.
/// </summary>
public class PlayerController : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
