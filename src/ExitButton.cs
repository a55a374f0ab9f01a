/*
 * On mouse down, saves through saveFile, then enables the fade component, which later quits the
 * application.
 */
using UnityEngine;

public class ExitButton : Bridatia.Core.CustomMonoBehaviourSingleton<ExitButton>
{
	public FadeCameraToBlack camera;
	
	public void OnMouseDownMethod()
	{
		saveFile.instance.save();

		camera.enabled = true;
	}
}
