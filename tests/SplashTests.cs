/*
 * Drives the splash scene frame by frame through the static player and checks what GUI draws, its
 * alpha, the scale of "ga", the music and the loaded level. Every test sets or deletes save.txt
 * before starting scene "0", because the engine and the save file are shared between tests.
 */
using UnityEngine;
using Xunit;
using static Run;

public class SplashTests
{
	/// <summary>
	/// A null save deletes the file. The 1530 frames equal the first test's 30+500+200+400+400, so
	/// the whole sequence plays out.
	/// </summary>
	static void PlaySplash(string save)
	{
		if (save == null)
			File.Delete("save.txt");
		else
			File.WriteAllText("save.txt", save);
		Scenes.Start("0");
		Hold(1530);
	}

	[Fact]
	public void FirstImageHoldsThenSecondImageThenMusicAndTheNextLevel()
	{
		File.Delete("save.txt");
		Scenes.Start("0");
		Hold(30);
		Assert.False(Screen.showCursor);
		Assert.Equal("first image", GUI.drawn.name);
		// The expected alpha after 30 frames is 0.001 + 30 * 0.018 = 0.541, checked to 3 decimals.
		Assert.Equal(0.001f + 30 * 0.018f, GUI.color.a, 3);
		Hold(500);
		Assert.Equal(1, GUI.color.a, 1);
		Hold(200);
		Assert.Equal("second image", GUI.drawn.name);
		Assert.InRange(GUI.color.a, 0.3f, 0.6f);
		Assert.Equal(Vector3.zero, Find("ga").transform.localScale);
		Hold(400);
		Assert.Equal(new Vector3(1, 1, 1), Find("ga").transform.localScale);
		Assert.Equal(1, GUI.color.a, 1);
		Assert.False(Find("mus").audio.isPlaying);
		Assert.Equal(0, Application.loadedLevel);
		Hold(400);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData("7", 7)]
	[InlineData("", 0)]
	public void ContinueLoadsTheSavedLevel(string save, int level)
	{
		PlaySplash(save);
		Assert.Equal(level, Application.loadedLevel);
	}

	[Fact]
	public void MusicCarriesOnIntoTheNextLevel()
	{
		PlaySplash(null);
		Assert.True(Find("mus").audio.isPlaying);
		Assert.NotNull(Find("DontDes"));
		Assert.Null(Find("splash"));
		Assert.Null(Find("ga"));

		Scenes.Start("0");
		Find("mus").SendMessage("Play");
		Assert.True(Find("mus").audio.isPlaying);
	}
}
