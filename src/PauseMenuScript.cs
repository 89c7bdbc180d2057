/*
 * Toggles the pause panel. Escape or the pause button shows it, stops time and blocks touch paddle
 * input, and resume undoes all three. Quit returns to scene 1 with menu music. Each screen change
 * goes to splash and the ad service only when the state name differs.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {
	public GameObject panel,resume_button,quit_button;

	// Use this for initialization
	void Start () {
		panel.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {
		if(panel.activeSelf){
			// Set on every frame the panel is up, not only at the moment of pausing.
			DragTransform2.Touch_enabled=false;
			// Update still runs while Time.timeScale is 0, which is why Escape can resume from
			// here.
			if(Input.GetKeyDown(KeyCode.Escape))
			{   
				resumeButtonOnClickEvent();
				return;
			}
		}
		else{
			if(Input.GetKeyDown(KeyCode.Escape))
			{ 
				pauseButtonOnClickEvent();
				return;
			}
			
		}
	
	}

	public void resumeButtonOnClickEvent(){
		DragTransform2.Touch_enabled=true;
		SfxPlayer.instance.playSound(SfxPlayer.instance.clickSound);
		panel.SetActive(false);
		Time.timeScale =1f;
		
		if(splash.currentState != "OnPlaying")
		{
			splash.screenState("OnPlaying");
		NeocortexData.Neocortex.onPlayingG(NeocortexData.Neocortex.AdPlacement.AdPlacement0);
			
		}
	}

	public void quitButtonOnClickEvent(){
		SfxPlayer.instance.playSound(SfxPlayer.instance.clickSound);
		MusicPlayer.mp.Play(MusicPlayer.mp.MenuScreenSound);
		if(splash.currentState != "OnMenu")
		{
			splash.screenState("OnMenu");
		NeocortexData.Neocortex.onMainMenuG(NeocortexData.Neocortex.AdPlacement.AdPlacement0);
			
		}
		// Time.timeScale stays 0 here. MenuController and LevelSelectionScript set it back to 1
		// when they load a scene.
		Application.LoadLevel(1);
	}

	public void pauseButtonOnClickEvent(){
		DragTransform2.Touch_enabled=false;
		if(splash.currentState != "OnPause")
		{
			splash.screenState("OnPause");
			NeocortexData.Neocortex.onPauseMenuG(NeocortexData.Neocortex.AdPlacement.AdPlacement0);

		}
		SfxPlayer.instance.playSound(SfxPlayer.instance.clickSound);
		panel.SetActive(true);
		Time.timeScale = 0f;



	}

}
