// Stand-in for the Unity player: input, time, levels and GUI as the scripts see them, and the frame
// loop (Player) that a host drives in place of the engine.
namespace UnityEngine
{
	public enum KeyCode
	{
		None, A, D, R, S, T, W, UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key);
		/// <summary>True only on the first frame that the key is held.</summary>
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		internal static void Hold(IEnumerable<KeyCode> keys)
		{
			HashSet<KeyCode> now = keys.ToHashSet();
			down = now.Except(held).ToHashSet();
			held = now;
		}
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Application
	{
		internal static int? levelToLoad;
		public static int loadedLevel { get; internal set; }

		/// <summary>Loads the level at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}
	}

	public static class Screen
	{
		public static int width => 1024;
		public static int height => 768;
		public static bool showCursor = true;
	}

	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);
		/// <summary>The texture drawn last.</summary>
		public static Texture drawn;

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn = image;
		}
	}

	/// <summary>
	/// The frame loop. Each frame: Start once for each new script, then FixedUpdate, a physics step,
	/// Update and OnGUI on every script in the order they were added; destroys and a level load asked
	/// for during the frame happen at its end.
	/// </summary>
	public static class Player
	{
		/// <summary>The host builds a level's objects.</summary>
		public static Action<int> buildLevel;

		public static void Step(params KeyCode[] keys)
		{
			Input.Hold(keys);
			foreach (MonoBehaviour behaviour in MonoBehaviour.live.ToList())
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			Call("FixedUpdate");
			foreach (GameObject body in GameObject.all.Where(g => g.rigidbody != null).ToList())
				body.rigidbody.Step(Time.deltaTime);
			Call("Update");
			Call("OnGUI");
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (GameObject gameObject in Object.destroyed)
				gameObject.Remove();
			Object.destroyed.Clear();
			if (Application.levelToLoad is int level)
				Load(level);
		}

		/// <summary>Destroys every object that DontDestroyOnLoad did not keep, then builds the level.</summary>
		public static void Load(int level)
		{
			Application.levelToLoad = null;
			RemoveAll();
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0;
			Console.WriteLine("Loaded level " + level);
			buildLevel?.Invoke(level);
		}

		/// <summary>Empties the player for a new run: no objects, kept or not, and no keys held.</summary>
		public static void Reset()
		{
			Object.kept.Clear();
			RemoveAll();
			Input.Hold(new KeyCode[0]);
		}

		static void RemoveAll()
		{
			foreach (GameObject gameObject in GameObject.all.Where(g => g.transform.parent == null && !Object.kept.Contains(g)).ToList())
				gameObject.Remove();
		}

		static void Call(string methodName)
		{
			foreach (MonoBehaviour behaviour in MonoBehaviour.live.ToList())
				behaviour.Call(methodName);
		}
	}
}
