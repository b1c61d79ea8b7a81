using UnityEngine;

/// <summary>
/// Both methods are empty, so attaching this component adds no behaviour.
/// </summary>
public class RedBallCont : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	void Update () {
		
	}


}
