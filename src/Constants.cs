/*
 * Static screen-scaling values that Game.Scale overwrites during startup.
 */
using UnityEngine;

public class Constants {

	public Constants () {
		
	}

	public static float initLeft = 3.33f;
	public static float scaleFactor = 1f;
}
