/*
 * Slides this object rightward each frame, then a coroutine destroys it after twenty seconds.
 */
using UnityEngine;
using System.Collections;

public class FirstAnimation : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(20f);
		Destroy(gameObject);
	}

	void Update () {
		transform.Translate(new Vector2(0.1f, 0));
	}
}
