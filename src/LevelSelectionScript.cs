/*
 * Runs the difficulty menu. Escape goes back to scene 1, and a button click stores the AI level
 * from the clicked button's tag, then loads the chosen scene with time running again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class LevelSelectionScript : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{   
			Application.LoadLevel(1);
		}
	}
	
	public void changeSceneTo(int scene)
	{
		if(splash.currentState != "OnPlaying")
		{
			splash.screenState("OnPlaying");
			NeocortexData.Neocortex.onPlayingG(NeocortexData.Neocortex.AdPlacement.AdPlacement0);
			
		}

		SfxPlayer.instance.playSound(SfxPlayer.instance.clickSound);
		// A tag other than easy, medium or hard leaves the saved AiLevel as it was. The values 0,
		// 1 and 2 follow the enum order that AiLevelController reads back.
		string mytag = EventSystem.current.currentSelectedGameObject.tag;
		switch(mytag){
						case "easy":
								PlayerPrefs.SetInt ("AiLevel", 0);
								break;
						case "medium":
								PlayerPrefs.SetInt ("AiLevel", 1);
								break;
						case "hard":
								PlayerPrefs.SetInt ("AiLevel", 2);
								break;
		}

		Time.timeScale=1;
		Application.LoadLevel(scene);
	}
	
}
