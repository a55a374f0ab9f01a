using UnityEngine;

/// <summary>
/// Makes a button take a tap: while clickable, Unity's OnMouseDown is passed on to the object's
/// scripts as OnPointerDownMethod and OnMouseDownMethod.
/// </summary>
public class Clickable : MonoBehaviour
{
	public bool clickable = true;

	void OnMouseDown()
	{
		if (clickable)
		{
			gameObject.SendMessage("OnPointerDownMethod", SendMessageOptions.DontRequireReceiver);
			gameObject.SendMessage("OnMouseDownMethod", SendMessageOptions.DontRequireReceiver);
		}
	}
}
