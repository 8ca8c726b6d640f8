/*
 * Holds the player and glyph objects that the level assigns to the animation behaviour.
 */
using UnityEngine;

public partial class CalvinAnimationController : MonoBehaviour {
	public GameObject Calvin, Glyph;
}
