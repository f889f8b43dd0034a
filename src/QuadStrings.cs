/*
 * Rich-text quad tags that place an icon region of material 1 inside text; clear draws a quad of
 * near-zero size.
 */
using UnityEngine;

public class QuadStrings
{
    public const string cash = "<quad material=1 size=110 x=0.0 y=0.75 width=0.25 height=0.25 />";
    public const string star = "<quad material=1 size=110 x=0.25 y=0.25 width=0.25 height=0.25 />";
    public const string clear = "<quad material=1 size=110 x=0.0 y=0.0 width=0.01 height=0.01 />";
}
