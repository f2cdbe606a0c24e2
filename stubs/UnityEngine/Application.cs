// Stands in for the Unity engine: Application, Time and Screen. There are no scenes to load: a level
// loaded is only a name, and quitting only a mark.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string persistentPath;

		public static string loadedLevelName { get; internal set; } = "";
		public static bool hasQuit { get; internal set; }

		/// <summary>
		/// The folder that the game's data (Maps/map.txt) is shipped in, beside the built program.
		/// </summary>
		public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');

		/// <summary>
		/// A writable folder, made if missing; the engine's part may point it elsewhere.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = persistentPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Assembly-CSharp");
				Directory.CreateDirectory(path);
				return path;
			}
			set => persistentPath = value;
		}

		public static void LoadLevel(string name) => loadedLevelName = name;
		public static void Quit() => hasQuit = true;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime => fixedDeltaTime;
		public static float fixedDeltaTime => 0.02f;
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; private set; }
		public static int refreshRate { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
			refreshRate = preferredRefreshRate;
		}
	}
}
