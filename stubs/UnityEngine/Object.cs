// Stands in for the Unity engine's objects: GameObject, components, transforms, Instantiate and
// Destroy, over the host's list of live objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj, float t = 0) => Host.destroyed.Add(obj as GameObject);

		/// <summary>
		/// A component passed here adds null instead of keeping its GameObject, as Unity would.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) => Host.kept.Add(target as GameObject);

		/// <summary>Copies a prefab (or any object) with its components' field values into the scene.</summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			var source = original as GameObject ?? ((Component) (Object) original).gameObject;
			var copy = new GameObject(source.name) { tag = source.tag };
			// The copy keeps the source's parent and gets none of its children; Unity's
			// one-argument Instantiate puts the copy at the root and copies the children.
			copy.transform = (Transform) source.transform.Clone(copy);
			foreach (var c in source.components) copy.components.Add(c.Clone(copy));
			return original is GameObject ? (T) (Object) copy : (T) (Object) copy.GetComponent(original.GetType());
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var copy = Instantiate(original);
			var t = copy as Transform ?? (copy as GameObject)?.transform ?? ((Component) (Object) copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.scene.Add(this);
		}

		/// <summary>Adding a RectTransform replaces the object's Transform, as a UI object has.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			if (c is Transform t) { transform = t; } else { components.Add(c); }
			return c;
		}

		public T GetComponent<T> () where T : class => (T) (object) GetComponent(typeof(T));

		internal Component GetComponent (Type type) =>
			type.IsInstanceOfType(transform) ? transform : components.FirstOrDefault(type.IsInstanceOfType);

		public static GameObject[] FindGameObjectsWithTag (string tag) => Host.scene.Where(g => g.tag == tag).ToArray();

		public static GameObject FindGameObjectWithTag (string tag) => Host.scene.FirstOrDefault(g => g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform => gameObject.transform;

		public T GetComponent<T> () where T : class => gameObject.GetComponent<T>();

		internal Component Clone (GameObject owner)
		{
			// References to the original's own components still point there; Unity repoints them
			// to the copy.
			var c = (Component) MemberwiseClone();
			c.gameObject = owner;
			c.started = false;
			return c;
		}
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour { }

	public class Renderer : Behaviour { }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Vector3 lossyScale
		{
			get
			{
				var s = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		/// <summary>Turns the forward (z) axis toward the point, keeping no roll.</summary>
		public void LookAt (Vector3 worldPosition)
		{
			var d = worldPosition - position;
			float yaw = MathF.Atan2(d.x, d.z), pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler(pitch * 180 / MathF.PI, yaw * 180 / MathF.PI, 0);
		}
	}

	public class RectTransform : Transform { public Vector2 sizeDelta; }
}
