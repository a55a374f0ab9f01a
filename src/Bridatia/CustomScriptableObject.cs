/*
 * Empty ScriptableObject subclass in Bridatia.Core that adds no fields or methods.
 */
using UnityEngine;

namespace Bridatia
{
	namespace Core
	{
		public class CustomScriptableObject : ScriptableObject
		{
		}
	}
}
