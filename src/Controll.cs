/*
 * Turns mouse clicks on its object into upward pushes, moves with the player's speed, and quits
 * the application on Escape.
 */
using UnityEngine;

public class Controll : MonoBehaviour {
	public Player player;
	public DeadZone deadzone;

	// Use this for initialization
	void Start () {
	}
	
	void OnMouseDown() {
		if (player.control) {
			player.rigidbody2D.AddForce(Vector2.up*600);
			player.anim.SetInteger("Bird", 1);
			audio.Play();
		}
				// This sits outside the control check, so the dead zone is still pushed after the
				// player loses control.
				deadzone.rigidbody2D.AddForce (Vector2.up * 600);
	}
	
	void OnMouseUp() {
		player.anim.SetInteger ("Bird", 0);
	}
	void Update(){
		transform.Translate (new Vector2 (player.speed, 0));
		if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.Quit ();
				}
	}
}
