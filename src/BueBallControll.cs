using UnityEngine;
public class BueBallControll : MonoBehaviour {

	private Rigidbody rigBdy;
	private Ray ray;
	private Touch touch;
	public GameObject bluedBall;

	void Start () {
		
	}
	void FixedUpdate(){
		foreach (Touch touch in Input.touches) {
			
		ray = Camera.main.ScreenPointToRay (touch.position);
			RaycastHit hit;
			// A touch that begins or moves on an object tagged Blue1 pushes bluedBall. That object must
			// carry a BallsMoved component.
			if (touch.phase == TouchPhase.Began && Physics.Raycast (ray, out hit) && hit.collider.gameObject.tag == "Blue1") {
				bluedBall.GetComponent<BallsMoved> ().MoveBall ();
			} else if (touch.phase == TouchPhase.Moved && Physics.Raycast (ray, out hit) && hit.collider.gameObject.tag == "Blue1") {
				bluedBall.GetComponent<BallsMoved> ().MoveBall ();
			}
		}
	}
}
