/*
 * On pointer down, calls deleteAll on the shared saveFile instance.
 */
using UnityEngine;

public class DeleteAllData : MonoBehaviour
{
	public void OnPointerDownMethod()
	{
		saveFile.instance.deleteAll();
	}
}
