using UnityEngine;

namespace Stuff
{
	public static class MathfUtilities
	{
		/// <summary>
		/// Clamps an index into 0..count-1.
		/// </summary>
		public static int ArrayClamp(int id, int count)
		{
			return Mathf.Clamp(id, 0, count - 1);
		}

		/// <summary>
		/// Three Perlin samples, one per axis, each centred on zero.
		/// </summary>
		public static Vector3 PerlinNoise3d(Vector3 p)
		{
			return new Vector3(Mathf.PerlinNoise(p.y, p.z) - 0.5f, Mathf.PerlinNoise(p.z, p.x) - 0.5f, Mathf.PerlinNoise(p.x, p.y) - 0.5f);
		}
	}
}
