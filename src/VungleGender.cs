/*
 * Names gender options, with None numbered below the others.
 */
using UnityEngine;

public enum VungleGender
{
    /// <summary>
    /// Because None is -1, Male becomes 0, so a default-initialized value reads as Male, not None.
    /// </summary>
    None = -1,

    Male,

    Female
}
