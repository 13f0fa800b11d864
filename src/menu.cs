using UnityEngine;

public class menu : MonoBehaviour {

	/// <summary>
	/// Girl is 0, so the static default in game selects the girl.
	/// </summary>
	public enum character{girl=0,dog};

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
