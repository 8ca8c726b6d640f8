/*
 * Holds movement state and tuning; the host and the tests read back the four public flags.
 */
using UnityEngine;

public partial class CalvinControl : MonoBehaviour {
	public bool onWall, onGround, isRunning, isHooked;
	bool canChain, canHook, chained;
	float maxVeloX, maxWallVeloY, hookX, hookY;
	public float jumpForce = 5f, speedMult = 20f, hookF = 50f;
	public GameObject hook, camera;
}
