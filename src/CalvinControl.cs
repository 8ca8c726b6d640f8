/*
 * Turns keyboard and mouse input into Calvin's movement. Update sets the speed caps from the
 * sprint and slow-fall keys, runs the chain and hook abilities, then builds a facing rotation from
 * running, hook swing and the wall probes before probing the ground and refilling abilities.
 * LateUpdate then clamps the Rigidbody2D velocity using those caps and the onGround and onWall
 * flags. Other scripts read isHooked, onGround and isRunning each frame.
 */
using UnityEngine;

public partial class CalvinControl : MonoBehaviour {
	void Update ()
	{
		// A right-click release in abilityPhysics only clears isHooked, so the DistanceJoint2D
		// stays on until this check runs in the next Update.
		if(isHooked==false)
		{
			hook.GetComponent<DistanceJoint2D>().enabled = false;
		}

		// Holding LeftShift raises the horizontal cap that LateUpdate applies from 3 to 4.55.
		if (Input.GetKey (KeyCode.LeftShift))///Sprinting
		{
			maxVeloX = 4.55f;
		} 
		else
		{
			maxVeloX = 3f;
		}//Stop sprint



		// Holding S lets Calvin slide down a wall at up to 6 instead of 1.
		if (Input.GetKey (KeyCode.S))///Slowfalling
		{
			maxWallVeloY = 6f;
		} 
		else 
		{
			maxWallVeloY = 1f;
		}///Stop Slowfalling


		abilityPhysics ();//Chain, hook


		Quaternion rot = transform.rotation;
		// onWall here still holds the previous frame's probe result, because calvinWallJump runs
		// later.
		if(!onWall)                                       
			rot = calvinMove (rot);// Calvin's Run Anim
		if (isHooked && !onGround) 
		{
			rot = calvinHookRot (rot);// Rotation when hooked
		} 
		// Zeroing x and z drops any tilt, so only the y component is passed to the wall check.
		rot.x = 0;
		rot.z = 0;
		rot = calvinWallJump (rot);// walljump
		// The ground probe runs after calvinMove, so a W jump there uses the previous frame's
		// onGround.
		onGround = calvinOnGround ();
		transform.rotation = rot;
		// Landing refills the chain and clears onWall, even if the wall probe just set it.
		if (onGround) {
			canChain = true;
			onWall = false;
		}
		if(onGround&&!isHooked)
			canHook = true;
	}

	/// <summary>
	/// Caps horizontal speed at ±maxVeloX on the ground and ±(maxVeloX + 2) in the air, e.g. 6.55
	/// while sprinting airborne.
	/// </summary>
	void LateUpdate()
	{
		///Speed Cap
		Vector2 vel;
		if (onGround) 
		{
			vel = GetComponent<Rigidbody2D> ().velocity;
			if (vel.x > maxVeloX)
				vel.x = maxVeloX;
			if (vel.x < -maxVeloX)
				vel.x = -maxVeloX;
			GetComponent<Rigidbody2D> ().velocity = vel;
		}
		else
		{
			vel = GetComponent<Rigidbody2D> ().velocity;
			if (vel.x > maxVeloX+2f)
				vel.x = maxVeloX+2f;
			if (vel.x < -maxVeloX-2f)
				vel.x = -maxVeloX-2f;
			GetComponent<Rigidbody2D> ().velocity = vel;
		}
		// vel already holds the horizontal clamp, so writing it back keeps that clamp and limits
		// only downward speed on a wall.
		if (onWall)
		{
			if(vel.y < -maxWallVeloY)
				vel.y = -maxWallVeloY;
			GetComponent<Rigidbody2D> ().velocity = vel;
		}
	}
	bool calvinOnGround()
	{
		// A 0.1-unit line starting 0.33 below the centre counts as ground if it crosses any
		// collider.
		Vector2 rayStart = transform.position;
		rayStart.y = rayStart.y - 0.33f;
		Debug.DrawLine(rayStart, new Vector2 (rayStart.x, rayStart.y-0.1f),Color.green);
		return onGround = Physics2D.Linecast (rayStart,new Vector2(rayStart.x,rayStart.y-0.1f));
	}
	bool calvinOnRoof()
	{
		Vector2 rayStart = transform.position;
		rayStart.y = rayStart.y + 0.33f;
		Debug.DrawLine(rayStart, new Vector2 (rayStart.x, rayStart.y+0.1f),Color.green);
		return onGround = Physics2D.Linecast (rayStart,new Vector2(rayStart.x,rayStart.y+0.1f));
	}
	Quaternion calvinHookRot(Quaternion rot)
	{
		if (GetComponent<Rigidbody2D> ().velocity.x > 0)
			rot.y = 0;
		else
			rot.y = 180;
		return rot;
	}
	/// <summary>
	/// A hit on the left returns at once with rot.y 180; otherwise the right probe alone decides
	/// onWall.
	/// </summary>
	Quaternion calvinWallJump(Quaternion rot)
	{
		Vector2 rayStart = transform.position;
		rayStart.x = rayStart.x-0.27f;
		onWall = Physics2D.Linecast (rayStart,new Vector2(rayStart.x-0.02f,rayStart.y));
		Debug.DrawLine(rayStart, new Vector2(rayStart.x-0.02f,rayStart.y),Color.blue);
		if (onWall) 
		{
			rot.y = 180;
			return calvinWallHit (rot);
		}
		rayStart = transform.position;
		rayStart.x = rayStart.x+0.27f;
		onWall = Physics2D.Linecast (rayStart,new Vector2(rayStart.x+0.02f,rayStart.y));
		Debug.DrawLine(rayStart, new Vector2(rayStart.x+0.02f,rayStart.y),Color.blue);
		if (onWall)
			rot.y = 0;
		return calvinWallHit (rot);
	}
	/// <summary>
	/// W on a wall gives an impulse of (0.5·jumpForce, 1)·jumpForce away from it and flips the
	/// facing; jumpForce 4 off a left wall gives (8, 4).
	/// </summary>
	Quaternion calvinWallHit(Quaternion rot)
	{
		if (Input.GetKeyDown (KeyCode.W) && onWall) 
		{
			if (rot.y == 180)
			{
				GetComponent<Rigidbody2D> ().AddForce (new Vector2(0.5f * jumpForce, 1)*jumpForce,ForceMode2D.Impulse);
				rot.y = 0;
			}
			else
			{
				GetComponent<Rigidbody2D> ().AddForce (new Vector2(-(0.5f * jumpForce), 1)*jumpForce,ForceMode2D.Impulse);
				rot.y = 180;
			}
		}
		return rot;
	}
	/// <summary>
	/// With A and D both held the forces cancel, and the A branch sets the facing to 180.
	/// </summary>
	Quaternion calvinMove(Quaternion rot)
	{
		isRunning = false;
		if (Input.GetKey (KeyCode.D)) 
		{
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (1* speedMult,0) );
			rot.y = 0;
			isRunning = true;
		}
		if (Input.GetKey (KeyCode.A)) 
		{
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-1* speedMult,0));
			rot = transform.rotation;
			rot.y = 180;
			isRunning = true;
		}
		if (Input.GetKeyDown (KeyCode.W) && onGround) 
		{
			GetComponent<Rigidbody2D> ().AddForce (new Vector2(0, 1*jumpForce),ForceMode2D.Impulse);
		}

		return rot;

	}
	/// <summary>
	/// Moves the start 0.3 sideways and 0.2 vertically toward the cursor, e.g. by (-0.3, +0.2) for
	/// a cursor up and to the left.
	/// </summary>
	Vector2 setRayStart(Vector2 rayStart, Vector3 mousePos)
	{
		if (mousePos.x >= rayStart.x) 
		{
			rayStart.x = rayStart.x + 0.3f;
		} 
		else 
		{
			rayStart.x = rayStart.x - 0.3f;
		}
		if (mousePos.y >= rayStart.y) 
		{
			rayStart.y = rayStart.y + 0.2f;
		} 
		else 
		{
			rayStart.y = rayStart.y - 0.2f;
		}
		return rayStart;
	}
	bool shootChain()
	{
		Vector3 rayStart = transform.position;
		Vector3 mousePos; 
		// The depth is the camera's distance to z = 0, so the cursor maps onto that plane.
		mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -camera.transform.position.z);
		mousePos = camera.GetComponent<Camera> ().ScreenToWorldPoint (mousePos);
		rayStart = setRayStart (rayStart, mousePos);
		Debug.DrawLine(rayStart, mousePos,Color.red);
		return Physics2D.Linecast (rayStart, mousePos);

	}
	bool shootHook()
	{
		Vector3 mousePos; 
		mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -camera.transform.position.z);
		mousePos = camera.GetComponent<Camera> ().ScreenToWorldPoint (mousePos);
		Debug.DrawLine(transform.position, mousePos,Color.black);
		// Attaches only if a collider covers the exact cursor point.
		if(Physics2D.OverlapPoint (mousePos ))
			return true;
		else
		{
			return false;
		}

	}
	void chainCalvin()
	{
		Vector3 rayStart = transform.position;
		Vector3 mousePos;
		Vector2 toMouse = new Vector2 ();
		mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -camera.transform.position.z);
		mousePos = camera.GetComponent<Camera> ().ScreenToWorldPoint (mousePos);
		toMouse.x = mousePos.x - rayStart.x;
		toMouse.y = mousePos.y - rayStart.y;
		// The pull grows with cursor distance: an offset of (3, 4) with hookF 10 gives (30, 40).
		GetComponent<Rigidbody2D> ().AddForce (new Vector2(toMouse.x*hookF, toMouse.y*hookF));
	}
	void hookCalvin()
	{
		Vector3 mousePos;
		mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -camera.transform.position.z);
		mousePos = camera.GetComponent<Camera> ().ScreenToWorldPoint (mousePos);
		hookX = mousePos.x;
		hookY = mousePos.y;
		float  distX = hookX - transform.position.x;
		float  distY = hookY - transform.position.y;
		float sqrDist = Mathf.Pow(distX,2)  + Mathf.Pow(distY,2);
		hook.transform.position = new Vector3 (hookX, hookY, 0);
		// The rope length starts at Calvin's current distance, e.g. 5 for an offset of (3, 4).
		hook.GetComponent<DistanceJoint2D> ().distance = Mathf.Sqrt(sqrDist);
		hook.GetComponent<DistanceJoint2D> ().enabled = true;
	}
	void abilityPhysics()
	{
		// A chain is spent only on a hit; a miss leaves canChain true.
		if (Input.GetKeyDown (KeyCode.Mouse0)&& canChain ) 
		{
			if (shootChain ()==true) 
			{
				chained = true;
				canChain = false;
				chainCalvin ();
			} 
			else 
			{
				chained = false;
			}
		}
		// Right click attaches when unhooked and allowed, and releases when hooked.
		if (Input.GetKeyDown (KeyCode.Mouse1) &&isHooked==false && canHook) 
		{
			if(shootHook())
			{
				isHooked = true;
				canHook = false;
				hookCalvin();
			}
		}
		else if (Input.GetKeyDown (KeyCode.Mouse1) && isHooked == true) 
		{
			isHooked = false;
		}

	}
}
