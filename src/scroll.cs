using UnityEngine;

public class scroll : MonoBehaviour {

	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The offset grows with time, so speed is in texture units per second and the wrapping
		// gives endless scrolling.
		renderer.material.mainTextureOffset = new Vector2(Time.time * speed, 0);
	}
}
