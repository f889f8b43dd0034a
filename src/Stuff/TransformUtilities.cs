using UnityEngine;

namespace Stuff
{
	public static class TransformUtilities
	{
		public static void ResetTransform(GameObject gameObject, bool position, bool rotation, bool scale)
		{
			if (position)
				gameObject.transform.localPosition = Vector3.zero;
			if (rotation)
				gameObject.transform.localRotation = Quaternion.identity;
			if (scale)
				gameObject.transform.localScale = Vector3.one;
		}

		/// <summary>
		/// Puts the object at its new parent's origin; resetScale also gives it the parent's scale.
		/// </summary>
		public static void SetParentAndResetTransform(this GameObject gameObject, GameObject parent, bool resetScale)
		{
			gameObject.transform.parent = parent.transform;
			ResetTransform(gameObject, true, true, resetScale);
		}
	}
}
