/*
 * Draws the hook rope while Calvin is hooked: this sprite stretches with the Calvin-to-hook
 * distance, the Helper sprite scales with it, and the rope turns by the angle between that vector
 * and straight up. Both sprites are hidden otherwise.
 */
using UnityEngine;

public partial class hookControl : MonoBehaviour 
{
	void Update () 
	{
		if(Calvin.GetComponent<CalvinControl>().isHooked == true)
		{
			GetComponent<SpriteRenderer>().enabled = true;
			Helper.GetComponent<SpriteRenderer>().enabled = true;
			float ropeX = CalvinsHook.transform.position.x - Calvin.transform.position.x;
			float upX = 0;
			float ropeY = CalvinsHook.transform.position.y  - Calvin.transform.position.y;
			float upY = 1;
			float dot = ropeX*upX + ropeY*upY;
			float dst = Mathf.Sqrt(Mathf.Pow(ropeX,2) + Mathf.Pow(ropeY, 2));
			float upLength = Mathf.Sqrt(Mathf.Pow(upX,2) + Mathf.Pow(upY, 2));
			float cosAlpha = dot / (dst * upLength);
			// Acos returns 0 to 180 degrees, so the side test below picks the sign.
			float angle = Mathf.Rad2Deg * Mathf.Acos(cosAlpha);
			Quaternion quat = transform.rotation;
			// The rotation points the sprite's x axis from the hook toward Calvin: a hook straight
			// right gives angle 90 and rotation 180, one straight left gives 0.
			if(Calvin.transform.position.x <= CalvinsHook.transform.position.x)
			{
				quat = Quaternion.Euler(0,0,-(angle-180)+90);
			}
			else if (Calvin.transform.position.x > CalvinsHook.transform.position.x)
			{
				quat = Quaternion.Euler(0,0,angle-90);
			}
			transform.localScale = new Vector3(hookScale*dst, 1, 1);
			Helper.transform.localScale = new Vector3(dst *circleScale, dst*circleScale, dst*circleScale);
			transform.rotation = quat;       
		}
		else
		{
			GetComponent<SpriteRenderer>().enabled = false;
			Helper.GetComponent<SpriteRenderer>().enabled = false;
		}
	}
}
