// Stand-in for the Unity engine, which no registry serves: the scene objects and components that
// the game's scripts call, and no more. Nothing is drawn; Host.cs plays the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>The object leaves the scene at the end of the frame.</summary>
		public static void Destroy (GameObject obj)
		{
			Host.destroyed.Add (obj);
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in original.components)
				if (!(c is Transform))
					copy.components.Add (c.CloneTo (copy));
			return copy;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (var o in Host.objects)
				if (o.activeSelf && o.GetComponent<T> () is T found)
					return found;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> ()
		{
			return (T)(object)GetComponent (typeof (T));
		}

		Component GetComponent (Type type)
		{
			return components.Find (type.IsInstanceOfType);
		}

		/// <summary>Also adds each component that the type's RequireComponent names and the object lacks.</summary>
		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (required.type) == null)
					AddComponent (required.type);
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		/// <summary>Finds an active object in the scene by its name.</summary>
		public static GameObject Find (string name)
		{
			return Host.objects.Find (o => o.activeSelf && o.name == name);
		}

		/// <summary>Calls the method of that name on each component that has one.</summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (var c in components.ToArray ())
				c.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag)
		{
			return gameObject.tag == tag;
		}

		internal Component CloneTo (GameObject owner)
		{
			var c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			c.awoken = false;
			return c;
		}

		/// <summary>Unity's messages are private methods, so they are called by name.</summary>
		internal void Call (string method, params object[] args)
		{
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
		}
	}

	public class MonoBehaviour : Component
	{
	}

	/// <summary>A child keeps its offset in its parent's frame, so it moves and turns with it.</summary>
	public class Transform : Component
	{
		Transform _parent;
		Vector3 _position;
		Quaternion _rotation = Quaternion.identity;

		public Vector3 position
		{
			get => _parent == null ? _position : _parent.position + _parent.rotation * _position;
			set => _position = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * (value - _parent.position);
		}

		public Quaternion rotation
		{
			get => _parent == null ? _rotation : _parent.rotation * _rotation;
			set => _rotation = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void SetParent (Transform parent)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			_parent = parent;
			position = p;
			rotation = r;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}
}
