/*
 * Drives the example level through scripted frames and checks movement, damage, checkpoints,
 * hooking, the rope, the camera and the moving platform against expected numbers. xUnit makes a
 * new instance for each test, so every test builds its own Level, which resets the static scene.
 * Keys passed to Run stay held for all of its frames, and a key counts as pressed only on its
 * first held frame, so the helpers insert an empty frame before pressing again.
 */
using System;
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
		// Each call makes a new set; a key kept across consecutive calls still counts as a single
		// press.
		Input.held = new HashSet<KeyCode>(keys);
		for (; frames > 0; frames--)
			Scene.RunFrame();
	}

	// Puts the mouse dx, dy world units from the camera's centre.
	static void Aim(float dx, float dy) => Input.mousePosition = new Vector3(400 + 60 * dx, 300 + 60 * dy, 0);

	// Stands the player on the ground 3 left of the wall's middle and hooks it at an offset of 3, 4.
	void HookWall()
	{
		// This is 3 left of the wall's centre at 6.5, standing on the ground; the anchor is
		// expected 5 away, the length of the 3, 4 offset.
		level.Player.transform.position = new Vector3(3.5f, 0.3f, 0);
		Run(1);
		Aim(3, 4);
		Run(1, KeyCode.Mouse1);
	}

	void Release()
	{
		// An empty frame comes first, so Mouse1 is newly pressed in the next one.
		Run(1);
		Run(1, KeyCode.Mouse1);
	}

	[Fact]
	public void RunAndSprintSettleAtTheirCaps()
	{
		Run(40, KeyCode.D);
		// The third argument here is a number of decimal places, not a tolerance.
		Assert.Equal(3f, Velocity.x, 3);
		Run(20, KeyCode.D, KeyCode.LeftShift);
		Assert.Equal(4.55f, Velocity.x, 3);
	}

	[Fact]
	public void DamageKnocksAwayFromTheSourceOncePerLanding()
	{
		GameControl game = level.Spikes.GetComponent<GameControl>();
		level.Player.transform.position = new Vector3(0, 3, 0);
		// The spikes object carries GameControl, and SendMessage reaches its handler by
		// reflection; a source left of the player pushes it right and up.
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
		// A source to the right takes exactly 1 off the horizontal velocity.
		Assert.Equal(before.x - 1, Velocity.x, 3);
	}

	[Fact]
	public void CheckpointRisesAndGrantsLivesOnce()
	{
		GameControl game = level.Spikes.GetComponent<GameControl>();
		level.Player.transform.position = new Vector3(-4, 0.3f, 0);
		Run(100);
		// The flag rose 0.15 from its built height of 0.5.
		Assert.Equal(0.65f, level.Flag.transform.position.y, 4);
		Assert.True(game.RevivePos == level.Player.transform.position);
		Assert.Equal(13, game.Lives);
		// At x -2 the player no longer overlaps the 0.2-wide flag, so coming back is a fresh
		// entry, which grants no more lives.
		level.Player.transform.position = new Vector3(-2, 0.3f, 0);
		Run(5);
		level.Player.transform.position = new Vector3(-4, 0.3f, 0);
		Run(5);
		Assert.Equal(13, game.Lives);
	}

	[Fact]
	public void JumpLeavesTheGroundAndLands()
	{
		Run(1);
		Run(1, KeyCode.W);
		Assert.Equal(5f, Velocity.y);
		Run(10);
		Assert.False(Control.onGround);
		Run(50);
		Assert.True(Control.onGround);
	}

	[Fact]
	public void WallHoldsTheFallAndJumpsAway()
	{
		// A half width of 0.25 puts the player's right edge at 6, the wall's left face.
		level.Player.transform.position = new Vector3(5.75f, 8, 0);
		Run(20);
		Assert.True(Control.onWall);
		Assert.Equal(-1f, Velocity.y, 0.001f);
		Run(40, KeyCode.S);
		Assert.Equal(-6f, Velocity.y, 0.001f);
		Run(1);
		Run(1, KeyCode.W);
		Assert.Equal(-5f, Velocity.x, 0.001f);
		Assert.True(Velocity.y > 0);
	}

	[Fact]
	public void ChainPullsTowardTheCursorOncePerAirtime()
	{
		Run(1);
		Run(1, KeyCode.W);
		Run(10);
		Aim(7, 3);
		float rise = Velocity.y;
		// An empty frame follows each tap, so the velocity is read after one more physics step.
		Run(1, KeyCode.Mouse0);
		Run(1);
		Assert.True(Velocity.x > 0 && Velocity.y > rise);
		rise = Velocity.y;
		Run(1, KeyCode.Mouse0);
		Run(1);
		Assert.True(Velocity.y < rise);
		Run(150);
		Assert.True(Control.onGround);
		Run(1, KeyCode.Mouse0);
		Run(1);
		Assert.True(Velocity.y > 0);
	}

	[Fact]
	public void HookAttachesUnderTheCursorAndReleases()
	{
		DistanceJoint2D joint = level.Hook.GetComponent<DistanceJoint2D>();
		HookWall();
		Assert.True(Control.isHooked && joint.enabled);
		Assert.Equal(6.5f, level.Hook.transform.position.x, 0.001f);
		Assert.Equal(5f, joint.distance, 0.001f);
		Release();
		Assert.False(Control.isHooked);
		Run(1);
		Assert.False(joint.enabled);
		Aim(-3, 4);
		Run(1, KeyCode.Mouse1);
		Assert.False(Control.isHooked);
	}

	[Fact]
	public void AnimatorAndGlyphFollowThePlayer()
	{
		Dictionary<string, object> animator = level.Player.GetComponent<Animator>().parameters;
		Run(1);
		Run(1, KeyCode.W, KeyCode.D);
		// Read in the frame of the jump, onGround is still true while VeloY is already 5.
		Assert.Equal(true, animator["onGround"]);
		Assert.Equal(true, animator["isRunning"]);
		Assert.Equal(5f, animator["VeloY"]);
		level.Player.transform.position = new Vector3(5.75f, 8, 0);
		Run(10);
		Assert.Equal(true, animator["onWall"]);
		Assert.Equal(false, animator["onGround"]);
		Assert.Equal(false, animator["isRunning"]);
		HookWall();
		Assert.True(level.Glyph.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(true, level.Glyph.GetComponent<Animator>().parameters["isHooked"]);
		Release();
		Assert.False(level.Glyph.GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void CameraStaysOnThePlayerOneBehind()
	{
		Run(30, KeyCode.D, KeyCode.W);
		Vector3 player = level.Player.transform.position;
		// Vector3 == compares within 1e-5, so the camera must have settled on the player's x and
		// y.
		Assert.True(new Vector3(player.x, player.y, -1) == level.Camera.transform.position);
	}

	[Fact]
	public void SpikesAndTheLastLifeRevive()
	{
		GameControl game = level.Spikes.GetComponent<GameControl>();
		// Hooking first lets the test check that the revive clears the hook, rope, glyph and
		// helper.
		HookWall();
		game.Lives = 5;
		// The player's box spans x -7.5 to -7, flush against the spikes' right edge at -7.5.
		level.Player.transform.position = new Vector3(-7.25f, 0.5f, 0);
		Run(1);
		Assert.True(level.Player.transform.position == game.RevivePos && Velocity.x == 0 && Velocity.y == 0);
		Assert.Equal(1, game.GameOver);
		Assert.Equal(10, game.Lives);
		Assert.False(Control.isHooked || level.Hook.GetComponent<DistanceJoint2D>().enabled || level.Rope.GetComponent<SpriteRenderer>().enabled
			|| level.Glyph.GetComponent<SpriteRenderer>().enabled || level.Helper.GetComponent<SpriteRenderer>().enabled);
		// With no lives left, away from the spikes, one frame revives the player and counts a
		// second game over.
		game.Lives = 0;
		level.Player.transform.position = new Vector3(2, 3, 0);
		Run(1);
		Assert.True(level.Player.transform.position == game.RevivePos && Velocity.y == 0);
		Assert.Equal(2, game.GameOver);
		Assert.Equal(10, game.Lives);
	}

	[Fact]
	public void RopeStretchesFromTheAnchorToThePlayer()
	{
		HookWall();
		Transform rope = level.Rope.transform;
		Assert.True(level.Rope.GetComponent<SpriteRenderer>().enabled && level.Helper.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(5f, rope.localScale.x, 0.001f);
		// This is twice the rope's length of 5.
		Assert.Equal(10f, level.Helper.transform.localScale.x, 0.001f);
		// For a turn about z only, 2 atan2(z, w) gives the angle: 180 plus atan2(4, 3) = 53.13,
		// which points from the anchor back to the player.
		Assert.Equal(233.13, 2 * Math.Atan2(rope.rotation.z, rope.rotation.w) * 180 / Math.PI, 0.01);
		Release();
		Assert.False(level.Rope.GetComponent<SpriteRenderer>().enabled || level.Helper.GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void PlatformCarriesThePlayerAndTheHookAndTurnsBack()
	{
		Transform platform = level.Platform.transform, player = level.Player.transform, hook = level.Hook.transform;
		// Subtracting the half height of 0.3 from 13.55 stands the player on the platform's top at
		// 13.25.
		player.position = new Vector3(50, 13.55f, 0);
		Run(1);
		Aim(0.5f, -0.5f);
		Run(1, KeyCode.Mouse1);
		Assert.True(Control.isHooked);
		float step = 10f / 350, x = platform.position.x, playerX = player.position.x, hookX = hook.position.x;
		Run(100);
		Assert.Equal(x + 100 * step, platform.position.x, 0.001f);
		Assert.Equal(playerX + 100 * step, player.position.x, 0.001f);
		Assert.Equal(hookX + 100 * step, hook.position.x, 0.001f);
		// Past 60 after 350 or 351 steps, then about 11 back.
		Run(260);
		Assert.InRange(platform.position.x, 59.6f, 59.8f);
	}
}
