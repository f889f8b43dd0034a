/*
 * Sets the colour of a game object's renderer material in one call.
 */
using UnityEngine;

namespace Stuff
{
	public static class MaterialUtilities
	{
		public static void MainColor(GameObject gameObject, Color color)
		{
			gameObject.renderer.material.color = color;
		}
	}
}
