using UnityEngine;

public class end : MonoBehaviour {
    bool hold = true;
	// Use this for initialization
	void Start () {
        hold = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            // The first click after the scene loads is swallowed; only a second click restarts.
            if (hold) {
                hold = false;
            }
            else
            {
                Application.LoadLevel("game");
            }
        }
	}



}
