/*
 * Slides this object along wallPos scaled by wallSpeed each physics step, and lets other scripts
 * change the speed in steps or reset it. Each DoubleSpeedN method assigns a fixed value, a base
 * number plus speedFast (100). The N in the name is not used in the calculation. The setters
 * overwrite the speed rather than add to it, so the last one called decides it.
 */
using UnityEngine;

public class MoveWallsFast : MonoBehaviour {

	//define my move vector(position)
	private int speedValue;
	public Vector3 wallPos = new Vector3 (0.1f,0,0);
	public int wallSpeed = 140;
	private int speedFast = 100;
	//this to move to postion;
	void FixedUpdate () {
		// With wallPos (0.1,0,0) and speed 140, the object moves 14 units per second along its
		// local X axis, whatever the frame rate.
		transform.Translate (wallPos * wallSpeed * Time.deltaTime);	

	}
		/// <summary>
		/// 50 + 100 gives 150, just above the starting 140. The later methods climb from here to
		/// 370 for DoubleSpeed135.
		/// </summary>
		public void DoubleSpeed5(){
		wallSpeed = 50+ speedFast;
		}
		public void DoubleSpeed10(){
		wallSpeed = 60+ speedFast;
		}
		public void DoubleSpeed15(){
		wallSpeed = 70+ speedFast;
		}
		public void DoubleSpeed20(){
		wallSpeed = 80+ speedFast;
		}
		public void DoubleSpeed25(){
		wallSpeed = 90+ speedFast;
		}
		public void DoubleSpeed30(){
		wallSpeed = 100+ speedFast;
		}
		public void DoubleSpeed35(){
		wallSpeed = 110+ speedFast;
		}
		public void DoubleSpeed40(){
		wallSpeed = 120+speedFast;
		}
		public void DoubleSpeed45(){
		wallSpeed = 130+ speedFast;
		}
		/// <summary>
		/// The step here is 20 rather than 10: DoubleSpeed45 gives 230 and this gives 250.
		/// </summary>
		public void DoubleSpeed50(){
		wallSpeed = 150 + speedFast;
		}
	public void DoubleSpeed55(){
	wallSpeed = 160 + speedFast;
	}
	public void DoubleSpeed60(){
	wallSpeed = 170 + speedFast;
	}
	public void DoubleSpeed65(){
	wallSpeed = 180 + speedFast;
	}
	/// <summary>
	/// DoubleSpeed70, 75 and 80 all give 290; 85 and 90 both give 300.
	/// </summary>
	public void DoubleSpeed70(){
	wallSpeed = 190 + speedFast;
	}
	public void DoubleSpeed75(){
	wallSpeed = 190 + speedFast;
	}
	public void DoubleSpeed80(){
	wallSpeed = 190 + speedFast;
	}
	public void DoubleSpeed85(){
	wallSpeed = 200 + speedFast;
	}
	public void DoubleSpeed90(){
	wallSpeed = 200 + speedFast;
	}
	public void DoubleSpeed95(){
	wallSpeed = 210 + speedFast;
	}
	public void DoubleSpeed100(){
	wallSpeed = 220 + speedFast;
	}
	public void DoubleSpeed110(){
	wallSpeed = 230 + speedFast;
	}
	public void DoubleSpeed120(){
	wallSpeed = 240 + speedFast;
	}
	public void DoubleSpeed125(){
	wallSpeed = 250 + speedFast;
	}
	public void DoubleSpeed130(){
	wallSpeed = 260 + speedFast;
	}
	public void DoubleSpeed135(){
	wallSpeed = 270 + speedFast;
	}
	/// <summary>
	/// Resets to 140, the same value wallSpeed starts with.
	/// </summary>
	public void RestSpeed(){
		wallSpeed = 140; // original speed;
	}



}
