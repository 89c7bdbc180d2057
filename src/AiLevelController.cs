/*
 * Turns the saved "AiLevel" preference into static speeds that other scripts read, such as
 * AIController. They are set once in Start, so until then they are still 0.
 */
using UnityEngine;

public class AiLevelController : MonoBehaviour {

	enum AiLevel{
		EASY,
		MEDIUM,
		HARD
	}
	AiLevel level;
	public static float AiPlayerXvelocity;
	public static float AiPlayerYvelocity;
	public static float puckVelocity;
	// Use this for initialization
	void Awake(){
		
	}

	void Start () {
		// An unset preference reads as 0, which is EASY. A stored value outside 0–2 matches no
		// case and leaves the statics unchanged.
		level = (AiLevel)PlayerPrefs.GetInt ("AiLevel");
		switch (level) {
				case AiLevel.EASY:
				AiPlayerXvelocity = 3f;
				AiPlayerYvelocity = 3f;
				puckVelocity = 13f;
				break;
				case AiLevel.MEDIUM:
				AiPlayerXvelocity = 5f;
				AiPlayerYvelocity = 5f;
				puckVelocity = 17f;
				break;
				case AiLevel.HARD:
				AiPlayerXvelocity = 7f;
				AiPlayerYvelocity = 7f;
				puckVelocity = 40f;
				break;

		}

	}
	
	// Update is called once per frame
	void Update () {
	}
}
