/*
 * Maps 800×480 reference coordinates to screen pixels; getX(400) on a 1600-pixel-wide screen gives
 * 800.
 */
using UnityEngine;

public class Utils {
	
	public static float getX(float valX){
		float percentX=(valX/800.0f)*100.0f;
		return (percentX/100.0f)*Screen.width;
	}
	
	public static float getY(float valY){
		float percentY=(valY/480.0f)*100.0f;
		return (percentY/100.0f)*Screen.height;
	}
	
}
