using UnityEngine;
using System.Collections;


public class SecondAnimation : MonoBehaviour {
	public FirstAnimation player;
	private int nums;

	// Use this for initialization
	IEnumerator Start () {
		// Self-destructs after twenty seconds, whether or not it has moved.
		yield return new WaitForSeconds(20);
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// Steps 0.1 left per frame only while left of the player, so speed depends on frame rate.
		if (transform.position.x < player.transform.position.x) {
						transform.Translate (new Vector2 (-0.1f, 0f));
				}
	}
}
