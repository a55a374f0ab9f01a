using UnityEngine;

namespace Bridatia
{
	namespace Core
	{
		/// <summary>
		/// A scene component with one instance, kept in instance on Awake; a second one destroys its
		/// GameObject.
		/// </summary>
		public class CustomMonoBehaviourSingleton<T> : CustomMonoBehaviour where T : CustomMonoBehaviourSingleton<T>
		{
			public static T instance = null;

			void Awake()
			{
				if (instance == null)
					instance = (T)this;
				else if (instance != this)
					Destroy(gameObject);
			}
		}
	}
}
