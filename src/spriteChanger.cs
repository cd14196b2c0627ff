using UnityEngine;

public class spriteChanger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Needs a numberSet on this object whose label holds an integer, or int.Parse throws.
		int value=int.Parse(gameObject.GetComponent<numberSet>().GUIGameObject.GetComponent<TextMesh>().text);
		if(value==0)
		{
			Debug.Log ("its first time");
		}
		else
		{
			Debug.Log ("U r In Other");
		}
	}
}
