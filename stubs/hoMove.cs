// Replacement for the path-following asset that carries the runner down the slide, which can't be had
// here: while enabled and not paused it moves its object forward along the track (local z) at its speed
// each frame, and prints each start, speed change, pause and resume.
using System;
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed;
	bool paused;

	void OnEnable () { Console.WriteLine ("track moves at " + speed); }

	void Update ()
	{
		if (!paused) transform.localPosition += new Vector3 (0, 0, speed * Time.deltaTime);
	}

	public void ChangeSpeed (float value)
	{
		speed = value;
		Console.WriteLine ("track speed " + speed);
	}

	public void Pause ()
	{
		paused = true;
		Console.WriteLine ("track paused");
	}

	public void Resume ()
	{
		paused = false;
		Console.WriteLine ("track resumes");
	}
}
