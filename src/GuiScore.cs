/*
 * Places its object at one of five fixed local positions, chosen once at start from the screen's
 * width-to-height ratio.
 */
using UnityEngine;

public class GuiScore : MonoBehaviour {
	public float height;
	public float width;
	public float aspectRatio;
	
	// Use this for initialization
	void Start () {
		height = Screen.height;
		width = Screen.width;
		aspectRatio = width / height;
		if (aspectRatio > 1.7 && aspectRatio < 1.8) { //1920 x 1080
			
			transform.localPosition = new Vector3 (0.53f, 0.46f, 0f);
			
		} else if (aspectRatio > 1.2 && aspectRatio < 1.3) { //1280 x 1024
			
			transform.localPosition = new Vector3 (-0.22f, -0.1025641f, 0f);
			
		} else if (aspectRatio > 1.4 && aspectRatio < 1.6) {
			
			transform.localPosition = new Vector3 (0.45f, 0.46f, 0f);
		
		} else if (aspectRatio > 1.3 && aspectRatio < 1.5) {
			
			// Ratios from 1.4 up to 1.5 are caught by the branch above, so this branch only gets
			// values above 1.3 and up to 1.4, such as 1024/768 ≈ 1.33. A ratio of exactly 1.6 goes
			// to the default.
			transform.localPosition = new Vector3 (0.39f, 0.46f, 0f);			
		} else {
						transform.localPosition = new Vector3 (0.47f, 0.46f, 0f);
				}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
