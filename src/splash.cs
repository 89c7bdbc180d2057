/*
 * Reports screen states to any adState listener. After seven seconds on the splash, it starts the
 * menu music and loads scene index 1.
 */
using UnityEngine;
using System.Collections;

public class splash : MonoBehaviour
	{
	public static System.Action<string> adState;
	public static string currentState;
		
		void Start () 
		{
		// Notifies any adState listener and records the state in currentState.
		screenState("OnBecomeActive");
		
		StartCoroutine(switchSplash());
		}
	public static void screenState(string state)
	{
		currentState = state;
		
		if (adState != null)
		{
			
			adState(state);
		}
		Debug.Log("state " + currentState);
	}
	IEnumerator switchSplash ()
		{
			// The two waits add up to 4 + 3 = 7 seconds before the switch.
			yield return new WaitForSeconds(4);
			yield return new WaitForSeconds(3);
				MusicPlayer.mp.Play(MusicPlayer.mp.MenuScreenSound);
		Application.LoadLevel (1);
		screenState("OnSplashLoad");
		StopCoroutine(switchSplash());
		}
	
	}
