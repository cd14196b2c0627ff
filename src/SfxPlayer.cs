/*
 * Sound-effect player that survives scene loads. Start builds AudioSourceCacheSize non-looping
 * sources, and playSound rotates through them with PlayOneShot while sound is enabled. playSound
 * relies on Start having run.
 */
using UnityEngine;

public class SfxPlayer : MonoBehaviour {
	public static SfxPlayer instance;
	public AudioSource[] aS;
	public int AudioSourceCacheSize;
	private int size;
	private int activeIndex;
	private float volume = 1; 
	
	public AudioClip buttonTap;
	public AudioClip inGameBG;
	public AudioClip mainMenu;
	public AudioClip notification;
	public AudioClip onHit;
	public AudioClip splash;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	 
	void Start () {
		aS = new AudioSource[AudioSourceCacheSize];
		size = aS.Length;
		
		for (int i = 0 ; i < size; i++ ) {
			aS[i] = gameObject.AddComponent<AudioSource>() ;
			aS[i].loop = false ;
			aS[i].playOnAwake = false ;
			aS[i].volume = 1;
		}
	}

	public void playSound(AudioClip ac){
		if(Prefences.p.IsSoundActive())
		{
			// The index is advanced before use. With a cache size of 4 it runs 1, 2, 0, 1, 2, and
			// so on; with a size of 1 it stays at 0.
			if((++activeIndex) > size-2)
			{
				activeIndex = 0 ;
			}
			aS[activeIndex].PlayOneShot(ac, volume);
		}
	}


}
