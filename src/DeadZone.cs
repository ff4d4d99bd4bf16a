using UnityEngine;

public class DeadZone : MonoBehaviour {

	public Player player;
	public float pos;

	// Use this for initialization
	void Start () {
		pos = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Matches the player's per-frame step, keeping its offset.
		transform.Translate (new Vector2 (player.speed, 0));
		pos = transform.localPosition.x;
	}
}
