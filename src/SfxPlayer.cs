/*
 * Plays one-shot effect clips through a pool of non-looping sources built in Start. The pool is
 * reached through the static instance and kept across scene loads.
 */
using UnityEngine;

public class SfxPlayer : MonoBehaviour {
	
	public static SfxPlayer instance;
	
	
	public AudioClip collisionSound;
	public AudioClip goalSound;
	public AudioClip clickSound;
	public AudioClip winSound;
	public AudioClip puckSound;
	
	
	
	
	public AudioSource[] aS;
	
	public int AudioSourceCacheSize;
	private int size ;
	private int activeIndex;
	private float volume = 1.0f;
	
	void Awake()
	{
		
        instance = this;
        DontDestroyOnLoad(gameObject); 
	}
	
	// Use this for initialization
	void Start ()
	{
		
		aS = new AudioSource[AudioSourceCacheSize];
		size = aS.Length;
		
		for(int i=0;i<size;i++)
		{
			aS[i]=gameObject.AddComponent<AudioSource>();
			aS[i].loop=false;
			aS[i].playOnAwake=false;
			aS[i].volume=1;
		}
	}

	public void playSound(AudioClip ac)
	{
		if(Prefences.p.IsSoundActive())
		{
			// Rotates over all the sources, indices 0 to size-1.
			if(++activeIndex > size-1)
			{
				activeIndex=0;
			}

			aS[activeIndex].PlayOneShot(ac,volume);
			}
			

		
	}
}
