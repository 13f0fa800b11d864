using UnityEngine;

public class charSelect : MonoBehaviour {

	public menu.character character;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUpAsButton ()
	{
	// Stored statically before loading so the game scene can read the choice.
	game.character = character;
	Application.LoadLevel("game");
	}
}
