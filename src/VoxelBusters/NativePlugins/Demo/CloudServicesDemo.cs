/*
 * Cloud services demo as an NPDisabledFeatureDemo, adding no members of its own.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;

namespace VoxelBusters.NativePlugins.Demo
{
	public class CloudServicesDemo : NPDisabledFeatureDemo 
	{
	}

}
