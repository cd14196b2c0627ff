using UnityEngine;
using System.Collections;

public class logo : MonoBehaviour {
	
	// Use this for initialization
	void Start ()
	{
		StartCoroutine("splashlogo");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Holds the logo for three seconds of scaled time, then loads SplashScene. It is started by
	/// name, so StopCoroutine("splashlogo") can cancel it.
	/// </summary>
	IEnumerator splashlogo()
	{
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("SplashScene");
	}
}
