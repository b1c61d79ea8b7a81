/*
 * MoveBall gives this object's rigidbody one +Z push of 300 each time another script calls it.
 */
using UnityEngine;

public class BallsMoved : MonoBehaviour {
	void Start () {
}
		public void MoveBall(){
			GetComponent<Rigidbody> ().AddForce (0f, 0f, 300f);
		}
	}
