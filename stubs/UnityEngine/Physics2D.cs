// Stand-in for the Unity engine's 2D physics: boxes, gravity and stops, with no real solver.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Physics2D
	{
		// True when the segment meets any collider, triggers included, also when it starts inside one.
		public static bool Linecast(Vector2 start, Vector2 end)
		{
			return Scene.components.OfType<BoxCollider2D>().Any(c => Crosses(c, start, end));
		}

		public static bool OverlapPoint(Vector2 point) => Linecast(point, point);

		// True when the boxes overlap or come within 0.01 of each other.
		public static bool IsTouching(BoxCollider2D a, BoxCollider2D b)
		{
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x - q.x) <= (a.size.x + b.size.x) / 2 + 0.01f && Math.Abs(p.y - q.y) <= (a.size.y + b.size.y) / 2 + 0.01f;
		}

		// Every body gains gravity and its force, then moves an axis at a time, stopped flush
		// against the solid boxes of other objects.
		public static void Simulate(float step)
		{
			foreach (Rigidbody2D body in Scene.components.OfType<Rigidbody2D>())
			{
				Vector2 v = body.velocity;
				v.x += body.force.x * step;
				v.y += (body.force.y - 9.81f) * step;
				body.force = new Vector2();
				BoxCollider2D box = body.GetComponent<BoxCollider2D>();
				Vector3 p = body.transform.position;
				p.x += v.x * step;
				BoxCollider2D other = Blocker(box, p);
				if (other != null && v.x != 0)
				{
					p.x = other.transform.position.x - Math.Sign(v.x) * (other.size.x + box.size.x) / 2;
					v.x = 0;
				}
				p.y += v.y * step;
				other = Blocker(box, p);
				if (other != null && v.y != 0)
				{
					p.y = other.transform.position.y - Math.Sign(v.y) * (other.size.y + box.size.y) / 2;
					v.y = 0;
				}
				body.transform.position = p;
				body.velocity = v;
			}
		}

		// The first solid box of another object that the box would overlap at p.
		static BoxCollider2D Blocker(BoxCollider2D box, Vector3 p)
		{
			return Scene.components.OfType<BoxCollider2D>().FirstOrDefault(c => !c.isTrigger && c.gameObject != box.gameObject
				&& Math.Abs(p.x - c.transform.position.x) < (box.size.x + c.size.x) / 2 - 1e-4f
				&& Math.Abs(p.y - c.transform.position.y) < (box.size.y + c.size.y) / 2 - 1e-4f);
		}

		static bool Crosses(BoxCollider2D c, Vector2 a, Vector2 b)
		{
			Vector3 centre = c.transform.position;
			float enter = 0, exit = 1;
			return Slab(a.x, b.x - a.x, centre.x, c.size.x / 2, ref enter, ref exit)
				&& Slab(a.y, b.y - a.y, centre.y, c.size.y / 2, ref enter, ref exit);
		}

		// Narrows [enter, exit], the part of the segment within centre ± half on one axis.
		static bool Slab(float from, float delta, float centre, float half, ref float enter, ref float exit)
		{
			if (delta == 0)
				return Math.Abs(from - centre) <= half;
			float t0 = (centre - half - from) / delta, t1 = (centre + half - from) / delta;
			enter = Math.Max(enter, Math.Min(t0, t1));
			exit = Math.Min(exit, Math.Max(t0, t1));
			return enter <= exit;
		}
	}
}
