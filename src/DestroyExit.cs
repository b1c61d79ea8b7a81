/*
 * Acts as a trigger zone that destroys player balls entering it and ends the game once fewer than
 * two remain. Start finds GameControllerFastest through the GameController tag. Update checks the
 * count and disables this component after calling GameOver, so GameOver runs once.
 */
using UnityEngine;

public class DestroyExit : MonoBehaviour {
	private int ballCount;
	private GameControllerFastest gameController;
	public GameObject blue;
	public GameObject red;
	public GameObject green;
	void Start () {
	
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null) {
			gameController = gameControllerObject.GetComponent<GameControllerFastest> ();
		}
		if (gameController == null) {
			Debug.Log ("Cannot find 'GameController' script");
		}
		// Starting at two means the first tagged ball to enter brings the count to 1, which ends
		// the game on the next Update.
		ballCount = 2;
	}
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "GreenPlayer"){
			Destroy(other.gameObject);
			ballCount--;
		}
		else if(other.tag == "RedPlayer"){
			Destroy(other.gameObject);
			ballCount--;
		}
		else if(other.tag == "BluePlayer"){
			Destroy(other.gameObject);
			ballCount--;	
	}


}	
	void Update(){
		if (ballCount <= 1) {
			gameController.GameOver();
			enabled = false;
		}
	}
	/// <summary>
	/// On leaving the trigger, only the three assigned ball objects are destroyed, and the count is
	/// not changed.
	/// </summary>
	void OnTriggerExit(Collider other){
		if (other.gameObject == blue || other.gameObject == red || other.gameObject == green) {
			Destroy (other.gameObject);
		}
	}
}
