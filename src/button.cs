using UnityEngine;

public class button : MonoBehaviour {

	public string scene;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUpAsButton ()
	{
	 // The name must match a scene included in the build.
	 Application.LoadLevel(scene);
	}  
}
