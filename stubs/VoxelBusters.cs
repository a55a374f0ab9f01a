// A plain stand-in for the VoxelBusters native-plugin library, whose billing, cloud and address-book
// services are not rebuilt here: each demo only logs that its feature is disabled.
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
	public class AddressBookContact { }
}

namespace VoxelBusters.NativePlugins.Demo
{
	public class NPDisabledFeatureDemo : MonoBehaviour
	{
		void Awake()
		{
			Debug.Log(GetType().Name + ": this feature is disabled here.");
		}
	}
}

namespace VoxelBusters.Utility
{
	public class GUIScrollView { }
}
