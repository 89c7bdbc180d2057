/*
 * Runs the main menu. Each frame it reports the menu screen to splash and the ad service, but only
 * when the state has changed; Escape quits; and the button handlers play a click, set the game
 * mode and load a scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using NeocortexData;
public class MenuController : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if(splash.currentState != "OnMenu")
		{
			splash.screenState("OnMenu");
			NeocortexData.Neocortex.onMainMenuG(NeocortexData.Neocortex.AdPlacement.AdPlacement0);
			
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{   
			Application.Quit();
		}
	}
	
	public void changeSceneTo(int scene)
	{
		SfxPlayer.instance.playSound(SfxPlayer.instance.clickSound);
		Time.timeScale=1;
		// Tag p1 saves GameMode 0 and p2 saves 1. PlayerModeSelection enables AIController for 0,
		// and DragTransform2 lets touches move green only for 1.
		if(EventSystem.current.currentSelectedGameObject.tag == "p1")
				PlayerPrefs.SetInt("GameMode",0);
		else if(EventSystem.current.currentSelectedGameObject.tag == "p2" )
				PlayerPrefs.SetInt("GameMode",1);

		Application.LoadLevel(scene);
	}
	public void more(){
		splash.screenState("more");
		NeocortexData.Neocortex.showMoreAppsG();
	}
}
