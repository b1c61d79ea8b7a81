/*
 * Plays audioclip once at the ball's start position, then pushes its rigidbody along +Z every
 * physics step and adds a further push each frame keyplay is held.
 */
using UnityEngine;

public class BallMove : MonoBehaviour {
	public KeyCode keyplay;
	public AudioClip audioclip;
	void Start () {
		AudioSource.PlayClipAtPoint (audioclip, transform.position);
	}
	void FixedUpdate(){
		GetComponent<Rigidbody> ().AddForce (0f, 0f, 300f);
	}
	void Update(){
		if (Input.GetKey (keyplay)) {
			GetComponent<Rigidbody> ().AddForce (0f, 0f, 200f);
		}
	}
}
