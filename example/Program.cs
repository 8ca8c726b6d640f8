/*
 * Builds a small level of boxed game objects and links each behaviour to the objects it uses. It
 * then reads stdin a line at a time. Each line sets the held keys and, optionally, the mouse, runs
 * that many frames and prints one line of player, lives, camera and scenery state. Scene and Input
 * are static, so the Level must exist before any frame runs, and building a new Level empties the
 * scene.
 */
using System;
using System.Globalization;
using UnityEngine;

// Does the host's part: builds a small level as a scene would, then runs frames from an input script.
public class Level
{
	public GameObject Player, Hook, Camera, Glyph, Rope, Helper, Spikes, Flag, Platform;

	public Level()
	{
		// This must come first: AddComponent registers into the static scene list, which this call
		// clears.
		Scene.New();
		// A 0.5 by 0.6 box centred at y 0.3 has its bottom at 0, which is the top of the 1-high
		// ground box centred at -0.5.
		Player = Make(0, 0.3f, 0.5f, 0.6f, false);
		Player.AddComponent<Rigidbody2D>();
		Player.AddComponent<Animator>();
		CalvinControl control = Player.AddComponent<CalvinControl>();
		CalvinAnimationController animation = Player.AddComponent<CalvinAnimationController>();
		Hook = Make(0, -10, 0.1f, 0.1f, true);
		Hook.AddComponent<DistanceJoint2D>();
		Camera = Make(0, 0.3f);
		// Setting z in place works because position is a field on a class, not a property.
		Camera.transform.position.z = -1;
		Camera.AddComponent<Camera>();
		Camera.AddComponent<CamFollow>().Calvin = Player;
		Glyph = Make(0, 0);
		Glyph.AddComponent<SpriteRenderer>();
		Glyph.AddComponent<Animator>();
		Rope = Make(0, 0);
		Rope.AddComponent<SpriteRenderer>();
		hookControl rope = Rope.AddComponent<hookControl>();
		Helper = Make(0, 0);
		Helper.AddComponent<SpriteRenderer>();
		Spikes = Make(-8, 0.25f, 1, 0.5f, false);
		GameControl game = Spikes.AddComponent<GameControl>();
		Flag = Make(-4, 0.5f, 0.2f, 1, true);
		checkPoints flag = Flag.AddComponent<checkPoints>();
		Platform = Make(50, 13, 2, 0.5f, false);
		naviPlatform platform = Platform.AddComponent<naviPlatform>();
		Make(0, -0.5f, 30, 1, false);
		// This is a wall from x 6 to 7 and from y 0 to 10, standing on the ground.
		Make(6.5f, 5, 1, 10, false);

		control.hook = Hook;
		control.camera = Camera;
		animation.Calvin = rope.Calvin = game.Calvin = flag.Calvin = platform.Calvin = Player;
		animation.Glyph = game.Glyph = Glyph;
		rope.CalvinsHook = game.CalvinsHook = platform.CalvinsHook = Hook;
		rope.Helper = game.PreviewCircle = Helper;
		game.HookTexture = Rope;
		// Vector3 is a struct, so this keeps the starting point rather than a live link to the
		// player.
		game.RevivePos = Player.transform.position;
		flag.GameControler = Spikes;
	}

	static GameObject Make(float x, float y)
	{
		GameObject o = new GameObject();
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	static GameObject Make(float x, float y, float width, float height, bool trigger)
	{
		GameObject o = Make(x, y);
		BoxCollider2D box = o.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return o;
	}
}

public static class Program
{
	// Each line: FRAMES [KEY...] [X Y], the keys held for those frames and the mouse at pixel X Y.
	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Level level = new Level();
		int frame = 0;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				continue;
			int keys = words.Length;
			// The last two words become the mouse only if both parse as numbers, so "20 D W" holds
			// two keys and keeps the previous mouse position.
			if (keys >= 3 && float.TryParse(words[keys - 2], out float x) && float.TryParse(words[keys - 1], out float y))
			{
				Input.mousePosition = new Vector3(x, y, 0);
				keys -= 2;
			}
			// Any key not named on this line is released.
			Input.held.Clear();
			for (int i = 1; i < keys; i++)
				Input.held.Add(Enum.Parse<KeyCode>(words[i]));
			// A count of zero runs no frame but still prints a line.
			for (int n = int.Parse(words[0]); n > 0; n--, frame++)
				Scene.RunFrame();
			Print(level, frame);
		}
	}

	static void Print(Level level, int frame)
	{
		CalvinControl c = level.Player.GetComponent<CalvinControl>();
		GameControl game = level.Spikes.GetComponent<GameControl>();
		Vector3 p = level.Player.transform.position, cam = level.Camera.transform.position;
		Vector2 v = level.Player.GetComponent<Rigidbody2D>().velocity;
		Console.WriteLine($"{frame,4} pos {p.x:F2} {p.y:F2} vel {v.x:F2} {v.y:F2} ground {c.onGround} wall {c.onWall} run {c.isRunning} hooked {c.isHooked}"
			+ $" lives {game.Lives} over {game.GameOver} cam {cam.x:F2} {cam.y:F2} {cam.z:F2} rope {level.Rope.GetComponent<SpriteRenderer>().enabled}"
			+ $" glyph {level.Glyph.GetComponent<SpriteRenderer>().enabled} flag {level.Flag.transform.position.y:F2} platform {level.Platform.transform.position.x:F2}");
	}
}
