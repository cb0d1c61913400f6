using UnityEngine;

/// <summary>
/// Scales a coordinate of the 960 x 640 layout to the screen.
/// </summary>
public class Utils {

	public static float getX(float x){
		return x*Screen.width/960.0f;
	}
	
	public static float getY(float y){
		return y*Screen.height/640.0f;
	}
}
