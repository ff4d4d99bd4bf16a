using UnityEngine;

public class BGlimit : MonoBehaviour {
	public BGstart start;
	public float pos;
	public float startPos;
	// Use this for initialization
	void Start () {
		pos = 0;
		startPos = 0;
		pos = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		startPos = start.position;
		// Once the start marker passes, jump 20 units ahead and snap Y to zero.
		if (pos < startPos) {
						pos = pos + 20;
						transform.position = new Vector2 (pos, 0);
				}
	}
}
