/*
 * Forwards a press to InfiniteLoopController, refreshing its buttons and starting a loop; from
 * area position 4 it first has GM generate a daily level.
 */
using UnityEngine;

public class InfiniteMovementLoopButton : MonoBehaviour {
    
	public int movementValue;
	public int currentAreaPosition = -1;

    public void OnPointerDownMethod() {
		InfiniteLoopController.instance.enableButtons ();
		if (currentAreaPosition == 4) {
			GM.instance.generateADailyLevel (movementValue);
		}
		InfiniteLoopController.instance.loop (currentAreaPosition, movementValue);
		
    }
}
