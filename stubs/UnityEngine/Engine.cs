// Stands in for the Unity engine's player loop. Not part of Unity's API: the calls here are the engine's
// part, made by the tests and the example (frames, prefabs, a fresh scene).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();

		internal static int frameCount { get; private set; }

		/// <summary>
		/// An empty scene at time 0, with no input held and no level loaded.
		/// </summary>
		public static void Reset()
		{
			scene.Clear();
			frameCount = 0;
			Time.time = 0;
			Input.Clear();
			Application.loadedLevelName = "";
			Application.hasQuit = false;
		}

		/// <summary>
		/// Keeps the object out of the scene: not found by tag, never updated, only copied by Instantiate.
		/// </summary>
		public static GameObject MakePrefab(GameObject gameObject)
		{
			scene.Remove(gameObject);
			return gameObject;
		}

		/// <summary>
		/// One frame: Start, FixedUpdate, the physics step and Update for the objects that were in the
		/// scene when the frame began, then time moves on by a fixed step. A script switched on during
		/// the frame gets its Start before its first FixedUpdate or Update.
		/// </summary>
		public static void Frame()
		{
			GameObject[] objects = scene.ToArray();
			foreach (MonoBehaviour script in Scripts(objects).ToArray())
				if (Runs(script)) StartOnce(script);
			foreach (MonoBehaviour script in Scripts(objects))
				Run(script, "FixedUpdate");
			foreach (GameObject gameObject in objects)
				if (!gameObject.destroyed && gameObject.activeInHierarchy) gameObject.GetComponent<Rigidbody2D>()?.Step(Time.fixedDeltaTime);
			foreach (MonoBehaviour script in Scripts(objects))
				Run(script, "Update");
			frameCount++;
			Time.time += Time.deltaTime;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		public static void Seconds(float seconds) => Frames((int)System.Math.Round(seconds / Time.deltaTime));

		static IEnumerable<MonoBehaviour> Scripts(GameObject[] objects) =>
			objects.SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());

		static void Run(MonoBehaviour script, string method)
		{
			if (!Runs(script)) return;
			StartOnce(script);
			script.Call(method, null);
		}

		static void StartOnce(MonoBehaviour script)
		{
			if (script.started) return;
			script.started = true;
			script.Call("Start", null);
		}

		static bool Runs(MonoBehaviour script) =>
			!script.IsDestroyed && script.enabled && script.gameObject.activeInHierarchy;
	}
}
