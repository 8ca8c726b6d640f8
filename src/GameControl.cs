/*
 * Respawns Calvin when Lives reaches zero or when he touches this object's collider, and clears
 * his damage immunity once he is grounded. A hit costs one life, knocks him away from its source
 * and blocks further hits until he lands. Respawn hides the hook visuals, unhooks him, resets
 * Lives to 10 and moves him still to RevivePos.
 */
using UnityEngine;

public partial class GameControl : MonoBehaviour {
	void Update () {
		if(Lives == 0)
		{
			ft_calvin_is_dead();
		}
		if (Physics2D.IsTouching(Calvin.GetComponent<BoxCollider2D>(), GetComponent<BoxCollider2D>() )) 
		{
			ft_calvin_is_dead();
			Debug.Log("Mol");
		}//Kill calvin if touching spikes
		if(Calvin.GetComponent<CalvinControl>().onGround == true)
		{
			DmgImunCalvin = false;
		}//Reset Dmg Immunity
	}
	void ft_calvin_took_dmg(Vector3 dmg_src)
	{
		if (DmgImunCalvin == false) 
		{
			Lives--;

			// A source level with or right of Calvin knocks him up and to the left.
			if(dmg_src.x < Calvin.transform.position.x)
				Calvin.GetComponent<Rigidbody2D>().AddForce(new Vector2(1, 1),ForceMode2D.Impulse);
			else
				Calvin.GetComponent<Rigidbody2D>().AddForce(new Vector2 (-1,1),ForceMode2D.Impulse );
			

			DmgImunCalvin = true;
		}
	}
	void ft_calvin_is_dead()
	{
		Calvin.GetComponent<Animator> ().SetTrigger ("revive");
		CalvinsHook.GetComponent<DistanceJoint2D> ().enabled = false;
		HookTexture.GetComponent<SpriteRenderer> ().enabled = false;
		Glyph.GetComponent<SpriteRenderer> ().enabled = false;
		PreviewCircle.GetComponent<SpriteRenderer> ().enabled = false;
		Calvin.GetComponent<CalvinControl>().isHooked = false;
		GameOver++;
		Lives = 10;
		Calvin.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
		Calvin.transform.position = RevivePos;
	}
}
