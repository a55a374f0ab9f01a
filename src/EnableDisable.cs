/*
 * On pointer down, sets the target object's active state to the enable flag.
 */
using UnityEngine;

public class EnableDisable : MonoBehaviour
{
	public GameObject target;
	public bool enable;
	
	public void OnPointerDownMethod()
	{
        target.SetActive(enable);
	}
}
