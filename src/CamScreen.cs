using UnityEngine;

public class CamScreen : MonoBehaviour {
	public Player player;
	public float pos;
	public int aud;
	public int ad;
	// Use this for initialization
	void Start () {
		pos = 0;
		// A missing key reads 0, so ads counts 1 to 3 across launches, then is deleted and
		// restarts.
		ad = PlayerPrefs.GetInt ("ads");
		//Ad option
		if(ad <3 ){
			ad++;
			PlayerPrefs.SetInt ("ads", ad);
			PlayerPrefs.Save ();
		}
		else{
			PlayerPrefs.DeleteKey ("ads");
			PlayerPrefs.Save ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (new Vector2 (player.speed, 0));
		pos = transform.localPosition.x;
		// aud latches, so the sound plays once after control is lost.
		if(!player.control && aud==0){
			audio.Play();
			aud++;
		}
	}
}
