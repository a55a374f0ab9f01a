/*
 * Empty base class in the Bridatia.Core namespace, declaring no members.
 */
using UnityEngine;
using Sakura.Core;

namespace Bridatia
{
	namespace Core
	{
		public class CustomBaseClass
		{
		}
	}
}
