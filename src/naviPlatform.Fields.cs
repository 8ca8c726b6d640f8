/*
 * Holds the player and hook objects that the level gives the moving platform.
 */
using UnityEngine;

public partial class naviPlatform : MonoBehaviour 
{
	public GameObject Calvin, CalvinsHook;
}
