/*
 * Moves a platform back and forth by a fixed step each frame, carrying Calvin and an attached hook
 * by the same step while they touch it. Its direction is held in two static flags shared by every
 * naviPlatform.
 */
using UnityEngine;

public partial class naviPlatform : MonoBehaviour 
{
	static bool toY = true;
	static bool toX =true;
	void Update () 
	{
		// Each step is (60 - 50)/350 ≈ 0.029 in x and zero in y, so a leg takes about 350 frames.
		moveGameobjectVec (50, 60f, 13f, 13f, 350);
	}
	void moveGameobjectVec(float Sx, float Ex, float Sy, float Ey, float steps)
	{
		float CurPosX;  
		float CurPosY;   
		CurPosX = transform.position.x; 
		CurPosY = transform.position.y; 
		// The forward leg runs only while both flags are true; passing either end value switches
		// to the return leg.
		if (toY && toX == true) 
		{
			if (Sx != Ex) 
			{
				CurPosX += (Ex - Sx) / steps;
			}
			if (Sy != Ey) 
			{
				CurPosY += (Ey - Sy) / steps;
			}
			
			transform.position = new Vector3 (CurPosX, CurPosY, 0);	
			
			if (Physics2D.IsTouching(Calvin.GetComponent<BoxCollider2D>(), GetComponent<BoxCollider2D>() )) 
			{
				Calvin.transform.position = new Vector3 ((Ex - Sx) / steps + Calvin.transform.position.x, (Ey - Sy) / steps + Calvin.transform.position.y, 0);
			}	
			
			if (Physics2D.IsTouching(CalvinsHook.GetComponent<BoxCollider2D>(), GetComponent<BoxCollider2D>() ) && Calvin.GetComponent<CalvinControl>().isHooked == true) 
			{
				CalvinsHook.transform.position = new Vector3 ((Ex - Sx) / steps + CalvinsHook.transform.position.x, (Ey - Sy) / steps + CalvinsHook.transform.position.y, 0);
			}
			if(transform.position.x > Ex)
				toX = false;
			if(transform.position.y > Ey)
				toY = false;
		}
		else
		{
			CurPosX -= (Ex - Sx) / steps;
			CurPosY -= (Ey - Sy) / steps;
			transform.position = new Vector3 (CurPosX, CurPosY, 0);
			
			if (Physics2D.IsTouching(Calvin.GetComponent<BoxCollider2D>(), GetComponent<BoxCollider2D>() )) 
			{
				Calvin.transform.position = new Vector3 (Calvin.transform.position.x - (Ex - Sx) / steps, Calvin.transform.position.y - (Ey - Sy) / steps, 0);
			}
			
			if (Physics2D.IsTouching(CalvinsHook.GetComponent<BoxCollider2D>(), GetComponent<BoxCollider2D>() ) && Calvin.GetComponent<CalvinControl>().isHooked == true) 
			{
				CalvinsHook.transform.position = new Vector3 (CalvinsHook.transform.position.x - (Ex - Sx) / steps, CalvinsHook.transform.position.y - (Ey - Sy) / steps, 0);
			}
			
			// Forward motion resumes only when x and y are both back at or below their start
			// values, here x ≤ 50.
			if(transform.position.x <= Sx)
				toX = true;
			if(transform.position.y <= Sy)
				toY = true;
		}
	}
}
