using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Each test builds the example's level and runs its scripts frame by frame, as the host does.
public class JobTests
{
	readonly Level level = new Level();

	CalvinControl Control => level.Player.GetComponent<CalvinControl>();
	Vector2 Velocity => level.Player.GetComponent<Rigidbody2D>().velocity;

	static void Run(int frames, params KeyCode[] keys)
	{
		Input.held = new HashSet<KeyCode>(keys);
		for (; frames > 0; frames--)
			Scene.RunFrame();
	}

	[Fact]
	public void RunAndSprintSettleAtTheirCaps()
	{
		Run(40, KeyCode.D);
		Assert.Equal(3f, Velocity.x, 3);
		Run(20, KeyCode.D, KeyCode.LeftShift);
		Assert.Equal(4.55f, Velocity.x, 3);
	}
}
