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

	[Fact]
	public void DamageKnocksAwayFromTheSourceOncePerLanding()
	{
		GameControl game = level.Spikes.GetComponent<GameControl>();
		level.Player.transform.position = new Vector3(0, 3, 0);
		level.Spikes.SendMessage("ft_calvin_took_dmg", new Vector3(-1, 3, 0));
		Assert.Equal(9, game.Lives);
		Assert.True(Velocity.x > 0 && Velocity.y > 0);
		level.Spikes.SendMessage("ft_calvin_took_dmg", new Vector3(-1, 3, 0));
		Assert.Equal(9, game.Lives);
		Run(60);
		Assert.True(Control.onGround);
		Vector2 before = Velocity;
		level.Spikes.SendMessage("ft_calvin_took_dmg", new Vector3(level.Player.transform.position.x + 1, 0, 0));
		Assert.Equal(8, game.Lives);
		Assert.Equal(before.x - 1, Velocity.x, 3);
	}

	[Fact]
	public void CheckpointRisesAndGrantsLivesOnce()
	{
		GameControl game = level.Spikes.GetComponent<GameControl>();
		level.Player.transform.position = new Vector3(-4, 0.3f, 0);
		Run(100);
		Assert.Equal(0.65f, level.Flag.transform.position.y, 4);
		Assert.True(game.RevivePos == level.Player.transform.position);
		Assert.Equal(13, game.Lives);
		level.Player.transform.position = new Vector3(-2, 0.3f, 0);
		Run(5);
		level.Player.transform.position = new Vector3(-4, 0.3f, 0);
		Run(5);
		Assert.Equal(13, game.Lives);
	}
}
