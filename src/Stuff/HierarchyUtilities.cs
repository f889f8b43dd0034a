using UnityEngine;
using System.Collections.Generic;

namespace Stuff
{
	public static class HierarchyUtilities
	{
		/// <summary>
		/// The nearest T on the object or above it.
		/// </summary>
		public static T Get_From_Parents<T>(this GameObject gameObject) where T : Component
		{
			for (Transform t = gameObject.transform; t != null; t = t.parent)
			{
				T found = t.GetComponent<T>();
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// The first T on the object's siblings.
		/// </summary>
		public static T Get_From_Brotherhood<T>(GameObject gameObject) where T : Component
		{
			foreach (Transform brother in gameObject.transform.parent)
			{
				T found = brother.GetComponent<T>();
				if (found != null)
					return found;
			}
			return null;
		}

		public static List<T> GetListOfComponentsInChildren<T>(Component parent)
		{
			return new List<T>(parent.GetComponentsInChildren<T>(true));
		}
	}
}
