/*
 * Resets both static scores when the scene starts, and mirrors them into text fields every frame.
 * Once either score reaches 7, it shows the result panel, hides the pause button and labels the
 * outcome: red reaching 7 is a win and green a loss. After 3 s the win coroutine marks the game as
 * over, shows the rating prompt and loads scene 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ScoreMangerScript : MonoBehaviour {

	/// <summary>
	/// Static so that other scripts can add goals. Static values survive scene loads, which is why
	/// Start zeroes them.
	/// </summary>
	public static int scoreGreen, scoreRed;
	public Text scoreGreen_Text,screRed_Text;
	public GameObject youwinText,PauseButton;
	// Use this for initialization
	void Start () {
		scoreGreen = scoreRed = 0;
		MusicPlayer.mp.StopMusic();
		youwinText.SetActive(false);
		PauseButton.SetActive(true);
	}


	// Update is called once per frame
	void Update () {
		screRed_Text.text = scoreRed.ToString();
		scoreGreen_Text.text = scoreGreen.ToString();
		
		// The result panel is still hidden on the frame a side first reaches seven: win() starts once, 3 s on.
		if ((scoreRed >= 7 || scoreGreen >= 7) && !youwinText.activeSelf)
			StartCoroutine(win(3));
		if (scoreRed >= 7)
		{
			youwinText.SetActive(true);
			PauseButton.SetActive(false);
			if(gameOverManager.instance != null)
			{

				gameOverManager.instance.textResult.text= "YOU WIN";

			}
		}
		// If both scores reach 7 on the same frame, green's check runs second, so "YOU LOOSE" is
		// the text that stays.
		if (scoreGreen >= 7)
		{
				youwinText.SetActive(true);
				PauseButton.SetActive(false);

			if(gameOverManager.instance != null)
			{
			gameOverManager.instance.textResult.text= "YOU LOOSE";
			}
		}
	}

	IEnumerator win(float waitTime){
		yield return new WaitForSeconds(waitTime);
		if(splash.currentState != "OnGameOver")
		{
			splash.screenState("OnGameOver");
			
		}

		UniRatePlugin.ShowPrompt( "Pro Championship Hockey", "We'd Love you to rate our app 5 Stars! Showing us some love will help us make even more awesome.", "Rate 5 Star", "No Thanks", "Remind Me Later" );
		Application.LoadLevel(1);	
		StopCoroutine(win(waitTime));
	}
}
