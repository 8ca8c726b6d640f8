using UnityEngine;

public partial class checkPoints : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		// The flag rises 0.15 above its start when triggered.
		gotoplace = new Vector3 (transform.position.x, transform.position.y + 0.15f, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Physics2D.IsTouching(Calvin.GetComponent<BoxCollider2D>(), GetComponent<BoxCollider2D>() )) 
		{
			if (Triggered == false)
			{
				transform.position = Vector3.SmoothDamp(transform.position, gotoplace, ref velocity, 0.3f);
			}
			// An exact Vector3 comparison (within Unity's small tolerance) stops the animation
			// once the target is reached.
			// The 3 lives are granted once, when the flag has risen.
			if (Triggered == false && transform.position == gotoplace)
			{
				Triggered = true;
				GameControler.GetComponent<GameControl>().Lives +=3;
			}
			// The revive point follows the player on every frame of contact.
			GameControler.GetComponent<GameControl>().RevivePos = Calvin.transform.position;
		}
	}
}
