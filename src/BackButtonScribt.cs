/*
 * Each frame that Escape is held, loads the scene at build index 0.
 */
using UnityEngine.UI;
using UnityEngine;

public class BackButtonScribt : MonoBehaviour {

	void Start () {
	
	}
	void Update () {
		if (Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel(0);
		}
	}
}
