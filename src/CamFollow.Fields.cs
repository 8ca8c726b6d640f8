/*
 * Keeps the player object, set by the level, that the camera follows.
 */
using UnityEngine;

public partial class CamFollow : MonoBehaviour 
{
	public GameObject Calvin;
	Vector3 followPos;
}
