using UnityEngine;

public class endScore : MonoBehaviour {



	// Use this for initialization
	void Start () {
		// Reads the static score left over from play; needs a GUIText on this object.
		guiText.text = "Final Score: " + game.score.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}  
}
