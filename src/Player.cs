/*
 * Moves the bird right by speed each frame, sets the Bird animator value to 2 when the count
 * grows, and counts worm triggers. On hitting a top or bottom limit it drops control, waits two
 * seconds and destroys itself. Every frame it stores the count as the last score and raises the
 * stored best score when beaten.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {

	public Animator anim;

	public Worms dead;
		public int count;
		public int temp;

	public float speed= 0.03f;
	public float xPosition;

	public bool control = true;
	public bool death;
	
	private int tempo;
	private int bestScore;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();

		count = 0;
		temp = 0;

		// Start overrides the 0.03 initializer and any Inspector value.
		speed = 0.035f;
		control = true;

	}
	
	// Update is called once per frame
	void Update () {

				// temp catches up by one per frame, so a jump of several points keeps setting the
				// animation over several frames.
				if (count > temp) {
						anim.SetInteger ("Bird", 2);
						temp++;
				}
				
				xPosition = rigidbody2D.position.x;

		//Player go to Right
		transform.Translate(new Vector2(speed,0));
				PlayerPrefs.SetInt ("LastScore", count);
				// The value was just written, so lastScore equals count here.
				int lastScore = PlayerPrefs.GetInt("LastScore"); //score Temp
				bestScore = PlayerPrefs.GetInt ("BestScore"); //bestscore 

				if (lastScore > bestScore) {
						bestScore = lastScore;
						PlayerPrefs.SetInt ("BestScore", bestScore);
				}


	}
	IEnumerator OnTriggerEnter2D(Collider2D target) {
		if (target.tag =="downLimit"||target.tag=="upLimit") {
						control = false;
						anim.SetInteger ("Bird", 3);
						yield return new WaitForSeconds (2);
						// Destroy takes effect at the end of the frame, so death is still set.
						Destroy (gameObject);
						death = true;
				} else if (target.tag == "worms"&&control) {
						//wormsCatch
						audio.Play ();
						count++;	
						Destroy (target.gameObject);
				}
	}
	
	 void OnApplicationPause(){
		if (tempo > bestScore) {				//score
						bestScore = tempo;
						PlayerPrefs.SetInt ("BestScore", bestScore);
						PlayerPrefs.Save ();
					
				}
		}
}
