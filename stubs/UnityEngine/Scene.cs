// Stand-in for the Unity engine's player loop: one scene of game objects, run a frame at a time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Scene
	{
		// Every component of the scene, in creation order.
		internal static List<Component> components = new List<Component>();

		// Begins a new empty scene, with no key held.
		public static void New()
		{
			components.Clear();
			Input.held.Clear();
			Input.NextFrame();
		}

		// One 0.02 s frame in the engine's order: the physics step, then Start (on a behaviour's
		// first frame only) and Update, then LateUpdate, on every behaviour in creation order.
		public static void RunFrame()
		{
			Input.NextFrame();
			Physics2D.Simulate(0.02f);
			List<MonoBehaviour> behaviours = components.OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Call("Update");
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Call("LateUpdate");
		}
	}
}
