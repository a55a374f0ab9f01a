/*
 * Once enabled, fades the camera out over countdown seconds, then quits the application.
 */
using UnityEngine;

public class FadeCameraToBlack : MonoBehaviour
{
	public float countdown = 2f;
	private GameObject fadeColor;

	void Update()
	{
		// Runs on the first frame only: it clears any old fade overlay and starts a new fade.
		if (!fadeColor)
		{
			iTween.CameraFadeDestroy();
			fadeColor = iTween.CameraFadeAdd();
			iTween.CameraFadeFrom(0, countdown);
            iTween.CameraFadeTo(1, countdown);
		}
		
		if (countdown > 0)
		{
			countdown -= Time.deltaTime;
		}

		else
		{
			Application.Quit();
		}
	}
}
