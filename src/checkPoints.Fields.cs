/*
 * Holds the player and the object carrying GameControl, both set by the level.
 */
using UnityEngine;

public partial class checkPoints : MonoBehaviour {
	public GameObject Calvin, GameControler;
	Vector3 gotoplace, velocity;
	bool Triggered;
}
