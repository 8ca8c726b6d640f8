/*
 * Copies Calvin's CalvinControl flags and vertical velocity into his Animator each frame, and
 * drives the Glyph sprite from the same isHooked value.
 */
using UnityEngine;

public partial class CalvinAnimationController : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
			Calvin.GetComponent<Animator>().SetBool("onWall", Calvin.GetComponent<CalvinControl>().onWall);
			Calvin.GetComponent<Animator>().SetBool("onGround", Calvin.GetComponent<CalvinControl>().onGround);
			Calvin.GetComponent<Animator>().SetBool("isRunning", Calvin.GetComponent<CalvinControl>().isRunning);
			Calvin.GetComponent<Animator>().SetFloat("VeloY", Calvin.GetComponent<CalvinControl>().GetComponent<Rigidbody2D>().velocity.y);
			// The Glyph is visible only while hooked, and its Animator flag follows the same value
			// read fresh each frame.
			if(Calvin.GetComponent<CalvinControl>().isHooked==true)
				Glyph.GetComponent<SpriteRenderer>().enabled =true;
			else
			   	Glyph.GetComponent<SpriteRenderer>().enabled =false;
			Glyph.GetComponent<Animator>().SetBool("isHooked", Calvin.GetComponent<CalvinControl>().isHooked);

	}
}
