/*
 * Keeps background copies appearing ahead of a moving marker. The object slides right by the
 * player's speed each frame. Whenever its x passes the limit object's x, a new copy of the
 * background prefab is placed at the next slot and scheduled for destruction. The limit object
 * then steps 20 units ahead once overtaken.
 */
using UnityEngine;

public class BGstart : MonoBehaviour {
	public BGlimit limit;
	public Player player;
	public float position;
	public float time;
	public GameObject gameObject;
	private float bgPosition=15.55924f;

	// Use this for initialization
	void Start () {
				//bg Sprite Instantiate
				gameObject = Instantiate (Resources.Load ("Prefab/background"), new Vector3 (-5.360012f, -0.7381868f, 1), Quaternion.identity) as GameObject;
				Destroy (gameObject, 15);

		bgPosition = 15.55924f;
		time = 0;
		position = 0;
		// Clearing the field does not cancel the 15-second Destroy already scheduled on the first
		// copy.
		gameObject = null;


		}
	
	// Update is called once per frame
	void Update () {
		//BGstrat-objects move right movement
		transform.Translate (new Vector2 (player.speed, 0));
				position = transform.position.x;
				time = Time.realtimeSinceStartup;

				//Sprite copy
				if (position > limit.pos) {
						gameObject = Instantiate (Resources.Load ("Prefab/background"), new Vector3 (bgPosition, -0.7381868f, 1), Quaternion.identity) as GameObject;
						// The next copy goes 20.930532 further right: the first at 15.55924, then
						// 36.489772.
						bgPosition = bgPosition + 20.930532f;
						Destroy (gameObject, 30);
				}
	}
}
