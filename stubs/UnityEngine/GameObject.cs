// Stands in for the Unity engine: GameObject, the scene's objects with their components and tags.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Adds itself to the engine's scene list on construction, with its Transform as first
	/// component; tags are plain strings here, so a tag never declared just finds nothing, where
	/// Unity throws.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;

		public Transform transform => (Transform)components[0];

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name) : this(name, true)
		{
		}

		GameObject(string name, bool withTransform)
		{
			this.name = name;
			if (withTransform) AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		/// <summary>
		/// Only flips the flag; Unity also calls the scripts' OnEnable or OnDisable, which this
		/// stub never does.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake", null);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T found) return found;
			return default;
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default;
		}

		/// <summary>
		/// Calls the method of that name, private too, on each of the object's scripts.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				if (!script.IsDestroyed) script.Call(methodName, new[] { value });
		}

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.scene.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name + "(Clone)", false) { tag = tag, layer = layer, activeSelf = activeSelf };
			foreach (Component component in components) copy.components.Add(component.CopyTo(copy));
			foreach (MonoBehaviour script in copy.components.OfType<MonoBehaviour>().ToArray()) script.Call("Awake", null);
			return copy;
		}

		internal void DestroyNow()
		{
			if (destroyed) return;
			destroyed = true;
			Engine.scene.Remove(this);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			transform.parent?.children.Remove(transform);
		}
	}
}
