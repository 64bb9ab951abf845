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
		else
			Board();
	}

	/// <summary>
	/// A level: the carpet that the keys move stands off stage at x = 50; the block carries its copy
	/// over a row of tiles along +z, with the goal a few units along it.
	/// </summary>
	static void Board()
	{
		GameObject camera = Make("Main Camera", new Vector3(0, 10, -20));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<FadeInOut>().fadeOutTexture = new Texture2D { name = "black" };
		GameObject flag = Make("FLAG", Vector3.zero);
		GameObject carpet = Make("farsh", new Vector3(50, 0, 0), "carpet");
		carpet.transform.localScale = new Vector3(1, 0.02f, 0);
		GameObject block = Make("block", Vector3.zero);
		GameObject copy = Make("farsh copy", Vector3.zero, "carpet", block);
		copy.transform.localScale = carpet.transform.localScale;
		farsh2 farsh2 = carpet.AddComponent<farsh2>();
		farsh2.CL = Roll("CL", 50, null);
		farsh2.CR = Roll("CR", 50, null);
		farsh2.FLAG = flag;
		farsh2.FARSH = carpet;
		farsh2.l = Make("L", new Vector3(0, 0.5f, -0.9f), null, block);
		farsh2.r = Make("R", new Vector3(0, 0.5f, 0.9f), null, block);
		MakeSame makeSame = copy.AddComponent<MakeSame>();
		makeSame.fars = carpet;
		makeSame.FARSH = copy;
		makeSame.Cl1 = farsh2.CL;
		makeSame.CR1 = farsh2.CR;
		makeSame.Cl2 = Roll("CL copy", 0, block);
		makeSame.CR2 = Roll("CR copy", 0, block);
		makeSame.L = farsh2.l;
		makeSame.R = farsh2.r;
		Rotate rotate = block.AddComponent<Rotate>();
		rotate.farsh = carpet;
		rotate.FLAG = flag;
		rotate.Left = farsh2.l;
		rotate.Right = farsh2.r;
		rotate.kashiMaterial = new Material("kashiri");
		// The footprint's corners: f1-f2 is the front edge, told apart by its larger markers.
		rotate.f1 = Marker("f1", -0.5f, 1, 0.2f, block);
		rotate.f2 = Marker("f2", 0.5f, 1, 0.2f, block);
		rotate.f3 = Marker("f3", -0.5f, -1, 0.1f, block);
		rotate.f4 = Marker("f4", 0.5f, -1, 0.1f, block);
		// A row of tiles along z. Beside it stand tiles that the block carries when the copy is about
		// two units past them, reached by A from the start: by the "sabi" pivot at -2 (the carried
		// tile lands over the one at (-1, -2), which moves away), a "Meshk" tile by the pivot at -5,
		// a plain pivot at -8 and an obstacle where the tile by the pivot at -11 would land. The
		// pivot at 5 is reached by D.
		for (int z = -14; z <= 12; z++)
			Tile(0, z, z == -2 ? "sabi green" : z == -5 || z == -11 || z == 5 ? "kashiri" : "ground");
		Tile(-1, -4, "ground");
		Tile(-1, -7, "Meshki");
		Tile(-1, -10, "ground");
		Tile(-1, -13, "ground");
		Tile(-1, -2, "ground");
		Make("obstacle", new Vector3(2, -0.5f, -10)).tag = "OBS";
		// Stacked on another tile: moved away at the start.
		Tile(0, 9, "ground").transform.position += new Vector3(0, 1, 0);
		Make("goal", new Vector3(0, 0, 8)).tag = "Goal";
	}

	static GameObject Tile(float x, float z, string material)
	{
		GameObject tile = Make("tile", new Vector3(x, -0.5f, z), material);
		tile.tag = "BOX";
		return tile;
	}

	static GameObject Marker(string name, float x, float z, float scale, GameObject block)
	{
		GameObject marker = Make(name, new Vector3(x, 0, z), null, block);
		marker.transform.localScale = new Vector3(scale, scale, scale);
		return marker;
	}

	/// <summary>A carpet roll, lying along x: its own y axis, about which the scripts turn it.</summary>
	static GameObject Roll(string name, float x, GameObject parent)
	{
		GameObject roll = Make(name, new Vector3(x, 0.5f, 0), "roll", parent);
		roll.transform.eulerAngles = new Vector3(0, 0, 90);
		return roll;
	}

	static GameObject Make(string name, Vector3 position, string material = null, GameObject parent = null)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent?.transform;
		gameObject.transform.position = position;
		if (material != null)
			gameObject.AddComponent<Renderer>().material = new Material(material);
		return gameObject;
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
		GameObject ostovane = Roll("ostovane", 0, null);
		ostovane.transform.position += new Vector3(0, 0, 0.5f);
		carpet.AddComponent<farsh>().ostovane = ostovane;
	}

	static void Ball()
	{
		GameObject ball = new GameObject("ball");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<physics>();
	}
}
