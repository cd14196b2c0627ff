/*
 * Keeps a pool of looping AudioSources, built in Awake, and plays each requested clip on the first
 * idle one. When the Prefences sound setting is off, any play request stops every source instead.
 * Awake must run before any play call, since it fills aS. The static mp points at the last
 * instance to wake.
 */
using UnityEngine;

public class MusicPlayer: MonoBehaviour {
	public int size;
    
	public AudioSource [ ] aS;
	public int activeIndex ;
	public static MusicPlayer mp;

	public AudioClip GameBG;
	void Awake()
	
	{
		mp=this;
		// Any size below 3 becomes 2, so an Inspector value of 0 or 1 still gives two sources,
		// while 5 stays 5.
		if(size<3)
			size=2;
		
		aS = new AudioSource[size] ;
		for ( int i = 0 ; i < size; i++ ) {
			aS[i] = gameObject.AddComponent<AudioSource>() ;
			aS[i].playOnAwake = false ;
			aS[i].Stop();
			aS[i].clip = null ;
			aS[i].loop = true;
		}
		activeIndex = 0 ;
		
		
	}
	
	
	public void Play( AudioClip ac )
	{
		if(Prefences.p.IsSoundActive())
		{
			for (int i = 0; i < size; i++) 
			{
				if(aS[i].isPlaying == false)
				{
					aS[i].clip = ac;
					aS[i].Play();
					// Only the first idle source takes the clip; if every source is busy, the
					// request is dropped.
					break;
				}
			}
		}
		else
		{
			StopMusic();
		}
        
	}
	/// <summary>
	/// Skips the request when a source is already playing this same clip, so repeated calls do not
	/// stack copies of the track.
	/// </summary>
	public void PlayOnlyOneInstance( AudioClip ac )
	{
		if(Prefences.p.IsSoundActive() )
		{
			
			bool same = false;
			for ( int i = 0 ; i < size; i++ ) {
				
				if( aS[i].isPlaying && aS[i].clip == ac)
				{
					same = true;
					break;
				}
			}
			
			if(!same)
				Play(ac);
		}
		else
		{
			StopMusic();
		}
	}
	
	public void StopMusic(AudioClip ac)
	{
		for ( int i = 0 ; i < size; i++ ) {
			
			if(aS[i].isPlaying && aS[i].clip == ac)
			{
				
				aS[i].Stop();
				
			}
		}
        
	}
	public void StopMusic()
	{
		for ( int i = 0 ; i < size; i++ ){
			aS[i].Stop();
		}
        
	}
	
}
