using UnityEngine;
using System.Collections;

public class splash : MonoBehaviour
	{
	public static System.Action<string> adState;
	public static string str;
		
		void Start () 
		{
		// Notifies any adState listener and records the state in str.
		screenState("OnBecomeActive");
		
		StartCoroutine(switchSplash());
		}
	public static void screenState(string str1)
	{
		str = str1;
		
		if (adState != null)
		{
			
			adState(str1);
		}
		Debug.Log("state " + str);
	}
	IEnumerator switchSplash ()
		{
			// Seven seconds pass in total before the menu music starts and scene 1 loads.
			yield return new WaitForSeconds(4);
			yield return new WaitForSeconds(3);
				MusicPlayer.mp.Play(MusicPlayer.mp.MenuScreenSound);
		Application.LoadLevel (1);
		screenState("OnSplashLoad");
		StopCoroutine(switchSplash());
		}
	
	}
