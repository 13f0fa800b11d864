/*
 * Places the object once, at start, against a screen edge or at the center, using the main
 * camera's viewport corners in world space. Each inset is half the renderer's size times margin.
 * For example, a 2-unit-wide object with the left edge at -8 gets x = -8 + 1 * 1.5 = -6.5.
 */
using UnityEngine;

public class positioning : MonoBehaviour {

	public bool centerH;
	public bool centerV;
	public bool r;
	public bool b;
	public float margin=1.5f;
	private float hort;
	private float vert;

	// Use this for initialization
	void Start () {
		float width = renderer.bounds.size.x / 2.0f;
		float height = renderer.bounds.size.y / 2.0f;
		float left = Camera.main.ViewportToWorldPoint(new Vector3(0,0,0)).x + (width*margin);
		float right = Camera.main.ViewportToWorldPoint(new Vector3(1,0,0)).x - (width*margin);
		float top = Camera.main.ViewportToWorldPoint(new Vector3(0,1,0)).y - (height*margin);
		float bottom = Camera.main.ViewportToWorldPoint(new Vector3(0,0,0)).y + (height*margin);
		// CenterH overrides r, and centering means world 0, not the camera's center. CenterV works
		// the same way against b.
		if (!centerH)
			if (r)
				hort = right;
			else
				hort = left;
		else
			hort = 0f;


		if (!centerV)
			if (b)
				vert = bottom;
			else
				vert = top;
		else
			vert = 0f;

		transform.position = new Vector3(hort, vert, 0f);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
