/*
 * Stores the sound on/off flag in PlayerPrefs as 1 or 0. Awake turns it on at each launch, and a
 * missing key also reads as on.
 */
using UnityEngine;

public class Prefences : MonoBehaviour {

	public static Prefences p;
	private bool _isSoundActive;

	private bool _isSwipeActive;

	void Awake()
	{
		p=this;
		setSound(true);
	}

	public void setSound(bool val)
	{
		PlayerPrefs.SetInt("isSoundActive",val?1:0);
	}
	
	public bool IsSoundActive()
	{	
		return PlayerPrefs.GetInt("isSoundActive",1) == 1 ;
	}
	

}
