using UnityEngine;

public partial class CamFollow : MonoBehaviour 
{
	void Update () 
	{
		// Follows with a fixed z offset of 1 behind the player and no smoothing.
		flow = Calvin.transform.position;
		flow.z -= 1;
		transform.position = flow;
	}
}
