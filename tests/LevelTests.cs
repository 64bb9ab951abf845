/*
 * Plays level scenes with held keys and checks several behaviours. The carpet unrolls, rolls up
 * and rolls along. Its copy follows it onto the block. The camera fades in and out, the goal loads
 * the next level, and R reloads the current one.
 */
using UnityEngine;
using Xunit;
using static Run;

public class LevelTests
{
	[Fact]
	public void CarpetUnrollsFromItsBackEndThenRollsUpFromTheBackThenRollsAlong()
	{
		Scenes.Start("3");
		Hold(1);
		// One frame in, the level's index is in save.txt.
		Assert.Equal("3", File.ReadAllText("save.txt").Trim());
		Transform carpet = Find("farsh").transform;
		Hold(60, KeyCode.D);
		// While it unrolls under D, the back edge (position minus half the length) stays at z 0.
		Assert.Equal(0, carpet.position.z - carpet.localScale.z / 2, 3);
		Assert.InRange(Find("CL").transform.localScale.x, 0.1f, 0.9f);
		Assert.Equal(0, Find("CR").transform.localScale.x);
		Hold(100, KeyCode.D);
		Assert.Equal(8, carpet.localScale.z);
		Hold(1);
		Hold(1, KeyCode.D);
		Assert.Equal(8, carpet.localScale.z);
		Hold(60, KeyCode.D);
		Assert.Equal(8, carpet.position.z + carpet.localScale.z / 2, 2);
		Assert.InRange(carpet.localScale.z, 1, 7);
		Assert.InRange(Find("CR").transform.localScale.x, 0.1f, 0.9f);
		Hold(80, KeyCode.D);
		float z = carpet.position.z;
		Hold(5, KeyCode.D);
		// Rolled up, it rolls along as a whole at its full speed of about 4.
		Assert.Equal(0, carpet.localScale.z);
		// Five frames of 0.02 s at a speed of about 4 cover about 0.4, hence the range 0.35 to
		// 0.45.
		Assert.InRange(carpet.position.z - z, 0.35f, 0.45f);
	}

	[Fact]
	public void CarpetRolledUpAtTheBackRollsAlongBackwardsWhileATileIsInReach()
	{
		Scenes.Start("3");
		Transform carpet = Find("farsh").transform;
		Hold(50, KeyCode.LeftArrow);
		Assert.Equal(0, carpet.localScale.z);
		Assert.InRange(carpet.position.z, -5, -1);
		Hold(300, KeyCode.LeftArrow);
		float z = carpet.position.z;
		Hold(20, KeyCode.LeftArrow);
		Assert.Equal(z, carpet.position.z);
		Assert.True(Find("L").transform.position.z < -14);
	}

	[Fact]
	public void CarpetStaysPutWithBothKeysOrWhileTheBlockRolls()
	{
		Scenes.Start("3");
		Transform carpet = Find("farsh").transform;
		Hold(30, KeyCode.D, KeyCode.A);
		Assert.Equal(new Vector3(50, 0, 0), carpet.position);
		Hold(1, KeyCode.W);
		Assert.Equal(new Vector3(0, 1, 0), Find("FLAG").transform.position);
		Hold(30, KeyCode.D);
		Assert.Equal(new Vector3(50, 0, 0), carpet.position);
	}

	[Fact]
	public void TPrintsTheCarpetsState()
	{
		Scenes.Start("3");
		StringWriter output = new StringWriter();
		TextWriter standardOutput = Console.Out;
		Console.SetOut(output);
		Hold(1, KeyCode.T);
		Console.SetOut(standardOutput);
		// Each printed line ends in a newline, so replacing newlines with commas joins them in
		// order.
		Assert.Equal("closed = True,offset = 1,clJahat = -1,jahat = -1,rotJahat = 0,open = False,openn = False,", output.ToString().Replace(Environment.NewLine, ","));
	}

	[Fact]
	public void LevelFadesInAfterASecondAndOutOnFadeOut()
	{
		Scenes.Start("3");
		// At 0.02 s a frame, 50 frames are one second, and the screen is still fully covered.
		Hold(50);
		Assert.Equal(1, GUI.color.a);
		Hold(25);
		Assert.InRange(GUI.color.a, 0.4f, 0.7f);
		Hold(45);
		Assert.Equal(0, GUI.color.a);
		Camera.mainCamera.SendMessage("fadeOut");
		Hold(60);
		Assert.Equal(1, GUI.color.a);
	}

	[Fact]
	public void CopyMirrorsTheCarpetSinceTheLastMoveKey()
	{
		Scenes.Start("1");
		Hold(60, KeyCode.D);
		Transform copy = Find("farsh copy").transform, carpet = Find("farsh").transform;
		Assert.Equal(carpet.position - new Vector3(50, 0, 0), copy.position);
		Assert.Equal(carpet.localScale, copy.localScale);
		Assert.Equal(Find("CL").transform.localScale, Find("CL copy").transform.localScale);
		Assert.Equal(Find("CL copy").transform.position + new Vector3(0, 0, 0.9f), Find("R").transform.position);
		Vector3 before = copy.position, from = carpet.position;
		Hold(1, KeyCode.W);
		Assert.Equal(before, Find("block").transform.position);
		Hold(10, KeyCode.D);
		Assert.Equal(carpet.position - from, copy.localPosition);
	}

	[Theory]
	[InlineData(3, 4)]
	[InlineData(24, 1)]
	public void GoalFadesOutOnceThenLoadsTheNextLevel(int level, int next)
	{
		Scenes.Start(level.ToString());
		Hold(140, KeyCode.D);
		Hold(1);
		int frames = 0;
		// Reaching the goal starts the fade-out, so alpha leaves 0 within 100 frames.
		for (; GUI.color.a == 0 && frames < 100; frames++)
			Hold(1, KeyCode.D);
		Assert.InRange(frames, 1, 99);
		Hold(140);
		Assert.Equal(level, Application.loadedLevel);
		Hold(15);
		// Level 24 wraps round to level 1.
		Assert.Equal(next, Application.loadedLevel);
	}

	[Fact]
	public void RReloadsTheLevel()
	{
		Scenes.Start("3");
		Hold(30, KeyCode.D);
		Hold(1, KeyCode.R);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, Find("farsh").transform.localScale.z);
	}
}
