// A small replacement for the iTween tween library: only the camera-fade calls that
// FadeCameraToBlack makes. Nothing is rendered: the overlay only carries its alpha, which moves
// toward the faded amount frame by frame.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private static GameObject cameraFade;

	public float alpha;
	private float target;
	private float step;

	/// <summary>
	/// Makes and returns the fade overlay.
	/// </summary>
	public static GameObject CameraFadeAdd()
	{
		cameraFade = new GameObject("CameraFade");
		cameraFade.AddComponent<iTween>();
		return cameraFade;
	}

	public static void CameraFadeDestroy()
	{
		if (cameraFade)
			Destroy(cameraFade);
	}

	/// <summary>
	/// Sets the alpha that the overlay starts from.
	/// </summary>
	public static void CameraFadeFrom(float amount, float time)
	{
		iTween fade = cameraFade.GetComponent<iTween>();
		fade.alpha = fade.target = amount;
	}

	/// <summary>
	/// Sets the alpha that the overlay reaches over time seconds.
	/// </summary>
	public static void CameraFadeTo(float amount, float time)
	{
		iTween fade = cameraFade.GetComponent<iTween>();
		fade.target = amount;
		fade.step = Math.Abs(amount - fade.alpha) / time;
	}

	void Update()
	{
		float change = Math.Min(step * Time.deltaTime, Math.Abs(target - alpha));
		alpha += target > alpha ? change : -change;
	}
}
