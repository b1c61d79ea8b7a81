/*
 * At start, sets this object's camera background to a colour whose red, green and blue are each
 * random from 0 to 1.
 */
using UnityEngine;

public class BackgroundRandom : MonoBehaviour {
	public Color[] randomColor;

		private Camera cam;
	void Start () {
		
		Color color = new Color (Random.value, Random.value, Random.value, randomColor.Length);
		cam = GetComponent<Camera> ();
		cam.backgroundColor = color;
}
}
