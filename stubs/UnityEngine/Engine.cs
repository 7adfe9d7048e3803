// Stand-in for Unity 4's Time, Input, Application and Debug, written from what the game's scripts
// call; the host sets the input of each frame. It is not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, levelStart, realNow;

		public static float timeScale = 1f;
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
	}

	public enum KeyCode
	{
		Alpha1 = 49, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7,
		Escape = 27
	}

	/// <summary>
	/// What the host set for this frame; keys, button and wheel are cleared after it.
	/// </summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static float scroll;
		static bool mouseDown;

		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? scroll : 0; }

		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		public static void Scroll(float delta) { scroll = delta; }

		public static void Click(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0);
			mouseDown = true;
		}

		internal static void Clear()
		{
			keysDown.Clear();
			scroll = 0;
			mouseDown = false;
		}
	}

	public static class Application
	{
		/// <summary>
		/// The scene is loaded before the next frame's physics.
		/// </summary>
		public static void LoadLevel(string name)
		{
			SceneManager.levelToLoad = name;
		}

		public static void Quit()
		{
			SceneManager.quitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
