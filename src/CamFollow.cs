/*
 * Keeps the camera on Calvin, one unit further toward negative z.
 */
using UnityEngine;

public partial class CamFollow : MonoBehaviour 
{
	void Update () 
	{
		followPos = Calvin.transform.position;
		followPos.z -= 1;
		transform.position = followPos;
	}
}
