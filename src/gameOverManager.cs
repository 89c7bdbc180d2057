using UnityEngine;

public class gameOverManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake; ScoreMangerScript writes the result text through it once a side reaches seven.
	/// </summary>
	public static gameOverManager instance;
	public UnityEngine.UI.Text textResult;
	void Awake()
	{
		instance = this;
	}
	public void RestartGame()
	{						
		Application.LoadLevel(Application.loadedLevel);			
	}
	public void Menu()
	{						
		Application.LoadLevel("MainMenu");			
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
