/*
 * Holds only a paused flag, which Pause sets and Resume clears.
 */
using UnityEngine;
using UnityEngine.UI;

public class DelayArrange : MonoBehaviour
{


	private bool paused = false;

	public void Pause()
	{
		paused = true;
	}

	public void Resume()
	{
		paused = false;
	}



}
