/*
 * Cubic easing curves that map elapsed time t over duration d to a value moving from b by total
 * change c.
 */
using UnityEngine;

public static class EaseCubic 
{
	
	public static float easeIn(float t, float b, float c, float d) {
		return c*(t/=d)*t*t + b;
	}
	
	public static float easeOut(float t, float b, float c, float d) {
		return c*((t=t/d-1)*t*t + 1) + b;
	}
	
	public static float easeInOut(float t, float b, float c, float d) {
		if ((t/=d/2) < 1) return c/2*t*t*t + b;
		return c/2*((t-=2)*t*t + 2) + b;
	}
}
