using UnityEngine;

/// <summary>
/// Empty behaviour with no state. Its Start and Update do nothing.
/// </summary>
public class Saving : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
