/*
 * Empty MonoBehaviour subclass in Bridatia.Core that adds no members or behaviour.
 */
using UnityEngine;
using Sakura.Core;

namespace Bridatia
{
	namespace Core
	{
		public class CustomMonoBehaviour : MonoBehaviour
		{
		}
	}
}
