/*
 * Sets its object's horizontal scale once at start from the screen's width-to-height ratio,
 * choosing one of four fixed x values; y stays 6.24 and z 0.
 */
using UnityEngine;

public class AspectRatio : MonoBehaviour {
	public float height;
	public float width;
	public float aspectRatio;

	// Use this for initialization
	void Start () {
		height = Screen.height;
		width = Screen.width;
		// Both fields are floats, so 1920/1080 gives about 1.78 rather than 1. A ratio of exactly
		// 1.3 or 1.8 falls through to the last branch.
		aspectRatio = width / height;
		if (aspectRatio > 1.7 && aspectRatio < 1.8) { //1920 x 1080
		
						transform.localScale = new Vector3 (1.81f, 6.24f, 0f);
				
		} else if (aspectRatio > 1.2 && aspectRatio < 1.3) { //1280 x 1024
		
						transform.localScale = new Vector3 (1.28f, 6.24f, 0f);
				
		} else if (aspectRatio > 1.3 && aspectRatio < 1.37) {
		
						transform.localScale = new Vector3 (1.37f, 6.24f, 0f);
				
		} else {
						transform.localScale = new Vector3 (1.63f, 6.24f, 0f);
				}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
