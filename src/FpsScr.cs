/*
 * Requests a target of 60 frames per second as soon as the object awakes.
 */
using UnityEngine;

public class FpsScr : MonoBehaviour 
{
	public float _updateInterval = 0.5f;

	private double mdLastInterval;
	
	private int miFrames; 
	private float mfFps;
	void Awake()
	{
		Application.targetFrameRate = 60;
	}
}
