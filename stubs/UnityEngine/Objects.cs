// Stand-in for the Unity engine: game objects and the components that the scripts use.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public Transform transform = new Transform();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			Scene.components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => Scene.components.OfType<T>().FirstOrDefault(c => c.gameObject == this);

		// Calls the method of that name, private ones too, on this object's behaviours.
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in Scene.components.OfType<MonoBehaviour>().Where(b => b.gameObject == this).ToList())
				behaviour.Call(methodName, value);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void Call(string name, params object[] args)
		{
			GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion { w = 1 };
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class SpriteRenderer : Behaviour
	{
	}

	// Holds the rope's length; the rope itself is not simulated.
	public class DistanceJoint2D : Behaviour
	{
		public float distance;
	}

	public class Animator : Behaviour
	{
		// Kept for the host to read back.
		public Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public void SetTrigger(string name) => parameters[name] = true;
	}

	public class Camera : Behaviour
	{
		// Orthographic: an 800x600 pixel screen centred on the camera, 5 world units from centre to top.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x - 400) / 60, centre.y + (position.y - 300) / 60, centre.z + position.z);
		}
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		internal Vector2 force;

		// With a mass of 1: a force acts over the next physics step, an impulse at once.
		public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force)
		{
			if (mode == ForceMode2D.Impulse)
				velocity = new Vector2(velocity.x + f.x, velocity.y + f.y);
			else
				force = new Vector2(force.x + f.x, force.y + f.y);
		}
	}

	// An axis-aligned box centred on its transform.
	public class BoxCollider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
	}
}
