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
}
