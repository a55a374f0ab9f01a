/*
 * On pointer down, calls enableButtons on the shared InfiniteLoopController instance.
 */
using UnityEngine;

public class EnableLevelMovementButtons : MonoBehaviour
{
	public void OnPointerDownMethod()
	{
		InfiniteLoopController.instance.enableButtons();
	}
}
