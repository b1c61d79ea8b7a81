/*
 * Slides this object along wallPos scaled by wallSpeed each physics step, starting at 200. Each
 * DoubleSpeedN method sets a literal speed, from 220 up to 560, and RestSpeed returns it to 200.
 * Each call overwrites the speed, so calling methods twice or out of order just leaves the last
 * value.
 */
using UnityEngine;

public class MoveWallsFastest : MonoBehaviour {

	//define my move vector(position)
	private int speedValue;
	public Vector3 wallPos = new Vector3 (0.1f,0,0);
	public int wallSpeed = 200;
	//this to move to postion;
	void FixedUpdate () {
		// At 200 with wallPos (0.1,0,0), the object moves 20 units per second along its local X
		// axis.
		transform.Translate (wallPos * wallSpeed * Time.deltaTime);	

	}

	public void DoubleSpeed5(){
		wallSpeed = 220;

	}
	public void DoubleSpeed10(){
		wallSpeed = 230;
	}
	public void DoubleSpeed15(){
		wallSpeed = 240;	
	}
	public void DoubleSpeed20(){
		wallSpeed = 250;
	}
	public void DoubleSpeed25(){
		wallSpeed = 260;
	}
	public void DoubleSpeed30(){
		wallSpeed = 270;
	}
	public void DoubleSpeed35(){
		wallSpeed = 290;
	}
	public void DoubleSpeed40(){
		wallSpeed = 300;
	}
	public void DoubleSpeed45(){
		wallSpeed = 320;
	}
	public void DoubleSpeed50(){
		wallSpeed = 330;
	}
	public void DoubleSpeed55(){
		wallSpeed = 350;
	}
	public void DoubleSpeed60(){
		wallSpeed = 360;
	}
	public void DoubleSpeed65(){
		wallSpeed = 380;
	}
	public void DoubleSpeed70(){
		wallSpeed = 390;
	}
	public void DoubleSpeed75(){
		wallSpeed = 400;
	}
	public void DoubleSpeed80(){
		wallSpeed = 410;
	}
	/// <summary>
	/// DoubleSpeed85 and 90 keep the 410 set by DoubleSpeed80; the next step, DoubleSpeed95, jumps
	/// to 475.
	/// </summary>
	public void DoubleSpeed85(){
		wallSpeed = 410;
	}
	public void DoubleSpeed90(){
		wallSpeed = 410;
	}
	public void DoubleSpeed95(){
		wallSpeed = 475;
	}
	public void DoubleSpeed100(){
		wallSpeed = 490;
	}
	public void DoubleSpeed110(){
		wallSpeed = 500;
	}
	public void DoubleSpeed120(){
		wallSpeed = 520;
	}
	public void DoubleSpeed125(){
		wallSpeed = 530;
	}
	public void DoubleSpeed130(){
		wallSpeed = 540;
	}
	public void DoubleSpeed135(){
		wallSpeed = 550;
	}
	/// <summary>
	/// This is the highest level, 560, almost three times the starting speed.
	/// </summary>
	public void DoubleSpeed140(){
		wallSpeed = 560;
	}


	/// <summary>
	/// Restores the starting value of 200, from any level.
	/// </summary>
	public void RestSpeed(){
		wallSpeed = 200; // original speed;
	}



}
