using UnityEngine;

public class IntroAddForce : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D col){
		// Kicks the object away along the first contact normal on every hit.
		gameObject.rigidbody2D.AddForce(col.contacts[0].normal*400);
	}
}
