using UnityEngine;

/// <summary>
/// Both methods are empty, so attaching this component adds no behaviour.
/// </summary>
public class GreenBallCont : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	void Update () {
		
	}

}
