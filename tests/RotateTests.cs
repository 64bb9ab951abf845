using UnityEngine;
using Xunit;
using static Run;

public class RotateTests
{
	[Fact]
	public void WRollsTheBlockAboutATemporaryPivotAndSRollsItBack()
	{
		Scenes.Start("3");
		Hold(1);
		Transform block = Find("block").transform;
		Hold(1, KeyCode.W);
		Assert.Equal(new Vector3(0, 1, 0), Find("FLAG").transform.position);
		Near(new Vector3(0, -0.51f, 1), block.parent.position);
		Hold(10);
		Hold(1, KeyCode.S);
		Hold(26);
		Assert.NotNull(block.parent);
		Hold(1);
		Assert.Equal(Vector3.zero, Find("FLAG").transform.position);
		Assert.Null(block.parent);
		Assert.Null(Find("New Game Object"));
		Assert.Equal(new Vector3(90, 0, 0), block.eulerAngles);
		Near(new Vector3(0, 0.5f, 1.5f), block.position);
		Hold(1, KeyCode.S);
		Hold(40);
		Assert.Equal(Vector3.zero, block.eulerAngles);
	}

	[Fact]
	public void KeysDoNothingInLevelOne()
	{
		Scenes.Start("1");
		Hold(1, KeyCode.W);
		Hold(40);
		Assert.Equal(Vector3.zero, Find("block").transform.eulerAngles);
	}

	[Fact]
	public void SabiPivotCarriesTheTilesUnderTheBlockAndTurnsKashi()
	{
		Scenes.Start("3");
		Hold(40, KeyCode.A);
		Hold(1, KeyCode.W);
		Hold(40);
		Assert.Equal(new Vector3(90, 0, 0), Find("block").transform.eulerAngles);
		Assert.Equal("kashiri", TileAt(0, -0.5f, -2).renderer.material.name);
		GameObject carried = TileAt(-1, 1.5f, -2);
		Assert.Null(carried.transform.parent);
		// The tile that stood below where the carried one landed is moved away.
		Assert.NotNull(TileAt(99, -100.5f, 98));
	}

	[Theory]
	[InlineData(KeyCode.A, 40, KeyCode.S)]   // a carried tile would land by another tile
	[InlineData(KeyCode.A, 80, KeyCode.W)]   // a carried Meshk tile
	[InlineData(KeyCode.A, 120, KeyCode.W)]  // tiles under the block of a plain pivot
	[InlineData(KeyCode.A, 150, KeyCode.W)]  // a carried tile would land by an obstacle
	[InlineData(KeyCode.D, 140, KeyCode.W)]  // the carpet fully unrolled
	public void BlockedMovesLeaveTheBlockAndTilesAlone(KeyCode move, int frames, KeyCode roll)
	{
		Scenes.Start("3");
		Hold(frames, move);
		Hold(1, roll);
		Assert.Equal(Vector3.zero, Find("FLAG").transform.position);
		Hold(40);
		Assert.Equal(Vector3.zero, Find("block").transform.eulerAngles);
		Assert.All(GameObject.FindGameObjectsWithTag("BOX"), tile => Assert.Null(tile.transform.parent));
	}

	[Fact]
	public void OverlappingTileIsMovedAwayAtStart()
	{
		Scenes.Start("3");
		Hold(1);
		Assert.NotNull(TileAt(0, -0.5f, 9));
		Assert.NotNull(TileAt(100, -99.5f, 109));
	}
}
