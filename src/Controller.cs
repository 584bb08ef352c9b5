/*
 * Holds one public static flag, pausebool, and nothing else.
 */
using UnityEngine;

public class Controller : MonoBehaviour
{
	public static bool pausebool;
}
