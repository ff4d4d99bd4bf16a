/*
 * Shows the player's count as on-screen text every frame and picks a font size once at start from
 * the screen's pixel size.
 */
using UnityEngine;

public class Num : MonoBehaviour {
	public Player plays;
	public GUIText text;
	private int count;
	public int bestcount;
	public float xAxis;
	public float yAxis;

	// Use this for initialization
	void Start () {
		text.text="0";
		xAxis = Screen.width;
		yAxis = Screen.height;
		// Checks run from widest down, so any width over 500 gets 50 whatever the height. A screen
		// matching no branch, such as one 200 wide, keeps the text's existing size.
		if (xAxis > 500) {
			text.fontSize = 50;
			
		} else if (xAxis > 480 && yAxis > 300) {
			text.fontSize = 38;
		
		} else if (xAxis > 450 && yAxis > 300) {
			text.fontSize = 33;
		
		} else if (xAxis > 400 && yAxis > 267) {
			text.fontSize = 30;			
		} else if (xAxis > 250 && yAxis  > 167) {
			text.fontSize = 25;			
		} else if (xAxis > 200 && yAxis > 133) {
			text.fontSize = 16;			
		}

	}
	
	// Update is called once per frame
	void Update () {
		count = plays.count;
		text.text = count.ToString();
	}
}
