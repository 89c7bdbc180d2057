/*
 * Holds a set of looping audio sources on an object that is kept across scene loads and reached
 * through the static mp. Play starts a clip on the first idle source, and PlayOnlyOneInstance
 * skips a clip that is already playing. When the saved sound setting is off, both stop every
 * source instead.
 */
using UnityEngine;


public class MusicPlayer : MonoBehaviour {
	public static MusicPlayer mp;
	
	public AudioClip MenuScreenSound;
	
	public AudioSource[] aS;
	public int size;
	public int activeIndex;
	
	void Awake() {
		DontDestroyOnLoad(gameObject); //otherwise sound is destroyed when Moving to another section.
		mp = this;

		
		// Any size below 3 becomes 2, so 0 or 1 still gives two sources, while 5 stays 5.
		if(size<3)
		{
			size=2;
		}
		aS = new AudioSource[size];
		
		for(int i=0;i<size;i++)
		{
			aS[i]=gameObject.AddComponent<AudioSource>();
			aS[i].playOnAwake=false;
			aS[i].Stop();
			aS[i].clip=null;
			aS[i].loop=true;
		}
		
		activeIndex=0;
		
	}
	
	public void Play(AudioClip ac)
	{
		if(Prefences.p.IsSoundActive())
		{
			for(int i=0;i<size;i++)
			{
				if(!aS[i].isPlaying)
				{
					aS[i].clip=ac;
					aS[i].Play();
					return;
				}
			}
		}
		else
		{
			StopMusic();
		}
	}
	
	public void PlayOnlyOneInstance(AudioClip ac)
	{
		
		if(Prefences.p.IsSoundActive())
		{
			for(int i=0;i<size;i++)
			{
				if(aS[i].isPlaying &&  aS[i].clip==ac)
				{
					return;
				}
			}
			Play(ac);
		}
		else
		{
			StopMusic();
		}
	}
	
	
	public void StopMusic(AudioClip ac)
	{
		for(int i=0;i<size;i++)
		{
			if(aS[i].isPlaying &&  aS[i].clip==ac)
			{
				aS[i].Stop();
			}
		}
	}

	public void StopMusic()
	{
		for(int i=0;i<size;i++)
		{
			aS[i].Stop();
		}
	}
	
}
