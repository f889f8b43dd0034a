/*
 * Empty component with no members.
 */
using UnityEngine;
using Stuff;

public class CursorBar : MonoBehaviour
{
	
}
