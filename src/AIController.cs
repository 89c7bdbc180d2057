using UnityEngine;
using System.Collections;

public class AIController : MonoBehaviour {
	private enum AI_STATES{
		DEFENCE,
		OFFENCE,
	};
	public GameObject puck;
	public GameObject basePosition;
	private float journeyLength;
	private float startTime;
	private Transform startPosition;

	private bool MoveAI;
	private int _AIDifficulty;
	float time;
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
		if (!goal_Script.iscollision && !MoveAI){
			StartCoroutine(UpdateAI());
		}
		MoveAIPlayer(transform);
	}
	/// <summary>
	/// A new coroutine starts every frame while no goal is pending and no attack is waiting. It
	/// attacks while the puck is in the AI half (y above -0.7) and defends otherwise.
	/// </summary>
	IEnumerator UpdateAI(){
		float waitTime=2f;

		Vector3 pos;
		Vector3 dir;
		//Move Player
		if (puck.transform.position.y > -0.7f) {

			pos = new Vector2 (puck.transform.position.x, puck.transform.position.y);
			
			if (time <= 1f) {
				//attack

				if (puck.transform.position.y < transform.position.y) {
						// If the puck is below the paddle, the push goes toward it; if not, the
						// push goes away from it along the same line.
						dir = pos - transform.position;
				} else {
						dir = -(pos - transform.position);
				}
							
				// The impulse scales with the level's Y velocity. At easy that is 3 * 400 = 1200
				// times the offset.
				gameObject.rigidbody2D.AddForce (dir * AiLevelController.AiPlayerYvelocity * 400, ForceMode2D.Impulse);
				MoveAI = true;
				yield return new WaitForSeconds (waitTime);
				MoveAI = false;
						
				dir = basePosition.transform.position - transform.position;
				gameObject.rigidbody2D.velocity = dir * AiLevelController.AiPlayerYvelocity;
				// This counts finished attacks. After about 100 of them, time passes 1 and the
				// paddle chases the puck directly.
				time+=0.01f;
			} else {
				dir = (pos - transform.position);
				gameObject.rigidbody2D.velocity = dir * 6;
			}
		} else {
			//defense		
			time = 0f;
			// In defence the paddle tracks the puck's x at a fixed y of 5.13. It also shifts
			// sideways by a sixtieth of the puck's x velocity each run.
			pos = new Vector2 (puck.transform.position.x, 5.13f);
			dir = pos - transform.position;
			gameObject.rigidbody2D.velocity = dir * 0.1f;
			gameObject.transform.Translate(new Vector3(puck.transform.rigidbody2D.velocity.x/60,0,0));
			yield return null;
		}

		StopCoroutine (UpdateAI());

	}
	void OnCollisionEnter2d(Collision2D col)
	{
		if (col.gameObject.name == "LeftWall") {
		}
	
	}
	//Move the ai player
	void MoveAIPlayer(Transform transform)
	{		
		// This keeps the paddle inside the AI half: x in [-2.74, 2.74] and y in [1.36, 5.29].
		gameObject.transform.position = new Vector2 (Mathf.Clamp (transform.position.x, -2.74f, 2.74f),
		                                                               Mathf.Clamp (transform.position.y, 1.36f, 5.29f));
		
	}
	



}
