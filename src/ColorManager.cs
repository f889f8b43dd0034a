/*
 * Singleton that holds shared colors for titles and for active and inactive borders.
 */
using System;

using Stuff.Patterns;

using UnityEngine;

using Object = UnityEngine.Object;

public class ColorManager : SingletonBehaviour<ColorManager>
{
	public Color tittle;
	public Color activeBorderColor;
	public Color inactiveBorderColor;
}
