using UnityEngine;

public class Prefences : MonoBehaviour {
    public static Prefences p;
    
	bool _isSoundActive;
	bool _isSwipeActive;

	void Awake() {
        p = this;

		// Keeps the saved setting at every launch; sound is on until it is turned off.
		setSound(IsSoundActive());
		
	}
	
	public void setSound(bool val) {
		PlayerPrefs.SetInt("isSoundActive", val ? 1 : 0);
	}
	
	public bool IsSoundActive() {
		// An unset key reads as 1, so sound is on by default.
		return PlayerPrefs.GetInt("isSoundActive", 1) == 1 ;
	}

	 }
