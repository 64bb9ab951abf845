using UnityEngine;

/// <summary>
/// What the editor's scene files would hold, built in code: each scene's objects, with the scripts'
/// public fields set as the inspector would.
/// </summary>
public static class Scenes
{
	/// <summary>Starts a run with SCENE: a level index, "carpet" or "ball".</summary>
	public static void Start(string scene)
	{
		Player.Reset();
		Player.buildLevel = Level;
		if (scene == "carpet")
			Carpet();
		else if (scene == "ball")
			Ball();
		else
			Player.Load(int.Parse(scene));
	}

	/// <summary>Builds level 0 (the splash) or a level from 1 to 24.</summary>
	public static void Level(int index)
	{
		if (index == 0)
			Splash();
	}

	static void Splash()
	{
		GameObject mus = new GameObject("mus");
		mus.AddComponent<AudioSource>();
		mus.AddComponent<dontdestroy>();
		GameObject ga = new GameObject("ga");
		ga.transform.localScale = Vector3.zero;
		GameObject splash = new GameObject("splash");
		FirstScreen firstScreen = splash.AddComponent<FirstScreen>();
		firstScreen.fadeOutTexture = new Texture2D { name = "first image" };
		firstScreen.mother = new Texture2D { name = "second image" };
		firstScreen.ga = ga;
		firstScreen.mus = mus;
		splash.AddComponent<Load1>();
		new GameObject("DontDes").AddComponent<DontDes>();
	}

	static void Carpet()
	{
		GameObject carpet = new GameObject("carpet");
		carpet.transform.localScale = new Vector3(2, 0.02f, 1);
		// The roll lies along x: its own y axis, about which farsh turns it.
		GameObject ostovane = new GameObject("ostovane");
		ostovane.transform.position = new Vector3(0, 0.5f, 0.5f);
		ostovane.transform.eulerAngles = new Vector3(0, 0, 90);
		carpet.AddComponent<farsh>().ostovane = ostovane;
	}

	static void Ball()
	{
		GameObject ball = new GameObject("ball");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<physics>();
	}
}
