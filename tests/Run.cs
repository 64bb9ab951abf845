using UnityEngine;
using Xunit;

// The player is one static engine: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Holds keys for frames, as the start does.</summary>
static class Run
{
	public static void Hold(int frames, params KeyCode[] keys)
	{
		for (; frames > 0; frames--)
			Player.Step(keys);
	}

	public static GameObject Find(string name) => GameObject.all.FirstOrDefault(g => g.name == name);

	public static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, $"expected {expected}, got {actual}");

	/// <summary>The tile at that spot.</summary>
	public static GameObject TileAt(float x, float y, float z) => GameObject.FindGameObjectsWithTag("BOX").FirstOrDefault(g => (g.transform.position - new Vector3(x, y, z)).magnitude < 0.01f);
}
