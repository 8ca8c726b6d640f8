/*
 * Holds the player, anchor and helper objects, with two scale factors for the rope.
 */
using UnityEngine;

public partial class hookControl : MonoBehaviour 
{
	public GameObject Calvin, CalvinsHook, Helper;
	public float hookScale = 1f, circleScale = 2f;
}
