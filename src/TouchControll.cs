/*
 * Clicking this object's collider loads the Main scene; pressing Escape quits.
 */
using UnityEngine;

public class TouchControll : MonoBehaviour {
	void OnMouseDown(){
		Application.LoadLevel("Main");
	}
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
			
		}
	}
}
