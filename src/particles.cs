using UnityEngine;

public class particles : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Puts the particles on their own sorting layer so they draw in that layer's order.
		particleSystem.renderer.sortingLayerName="particles";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
