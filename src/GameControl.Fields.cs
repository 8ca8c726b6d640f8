/*
 * Holds lives, the game-over count and the revive point, on the spikes object.
 */
using UnityEngine;

public partial class GameControl : MonoBehaviour {
	public GameObject Calvin, CalvinsHook, HookTexture, Glyph, PreviewCircle;
	public int Lives = 10;
	public int GameOver;
	bool DmgImunCalvin;
	public Vector3 RevivePos;
}
