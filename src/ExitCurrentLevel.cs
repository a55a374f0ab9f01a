/*
 * On pointer down, sets GM's destroying flag and passes it the configured wait time.
 */
using UnityEngine;

public class ExitCurrentLevel : MonoBehaviour
{
	public float timeToWait = 0.5f;
	
	public void OnPointerDownMethod()
	{
		GM.instance.setDestroying(true);
		GM.instance.setTimeToWait(timeToWait);
	}
}
