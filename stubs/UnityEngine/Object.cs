// Stands in for the Unity engine: Object, Component, Behaviour and MonoBehaviour, no engine behind them.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool IsDestroyed => destroyed;

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.IsDestroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		/// <summary>
		/// Copies the original's object with all its components and their field values into the scene,
		/// and returns the copy of the original.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			if (original is GameObject gameObject) return (T)(Object)gameObject.Copy();
			Component component = (Component)(Object)original;
			GameObject copy = component.gameObject.Copy();
			return (T)(Object)copy.components[component.gameObject.components.IndexOf(component)];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate(original);
			Transform transform = copy is GameObject gameObject ? gameObject.transform : ((Component)(Object)copy).transform;
			transform.position = position;
			transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes a GameObject, with its children, out of the scene at once.
		/// </summary>
		public static void Destroy(Object obj) => (obj as GameObject)?.DestroyNow();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		internal override bool IsDestroyed => gameObject.destroyed;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

		internal virtual Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) => Console.WriteLine(message);

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.started = false;
			return copy;
		}

		/// <summary>
		/// Calls the script's own method of that name, private too, as Unity does for its messages.
		/// </summary>
		internal void Call(string method, object[] args)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) return;
			info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : args, null);
		}
	}
}
