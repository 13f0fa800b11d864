using UnityEngine;

public class exit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
 		// Escape also fires for the Android back key; Quit has no effect in the editor.
 		if(Input.GetKeyUp(KeyCode.Escape))
 		{
		Application.Quit();
		}		
	}
}
