/*
 * Steps the carpet and ball scenes frame by frame and checks what the scripts do. The arrow keys
 * change the carpet's speed, its growth and the turn of its roll. D and A push and spin the ball,
 * and W lifts it only while it rests.
 */
using UnityEngine;
using Xunit;
using static Run;

public class CarpetAndBallTests
{
	[Fact]
	public void SimpleCarpetSpeedsUpMovesGrowsAndTurnsItsRoll()
	{
		Scenes.Start("carpet");
		Transform carpet = Find("carpet").transform, roll = Find("ostovane").transform;
		farsh farsh = carpet.gameObject.GetComponent<farsh>();
		Hold(50, KeyCode.RightArrow);
		Assert.InRange(farsh.speed, 5, 5.11f);
		Assert.Equal(carpet.position.z * 2, carpet.localScale.z - 1, 3);
		Assert.Equal(carpet.position.z * 2, roll.position.z - 0.5f, 3);
		Quaternion turned = Quaternion.Euler(new Vector3(0, 0, 90)) * Quaternion.Euler(new Vector3(0, 240 * carpet.position.z, 0));
		Near(turned * new Vector3(1, 0, 0), roll.rotation * new Vector3(1, 0, 0));
		// The carpet is on the +z side: the roll shrinks and sinks as it unrolls.
		Assert.InRange(roll.localScale.x, 0.5f, 0.99f);
		Assert.Equal(roll.localScale.x / 2, roll.position.y, 2);
		Hold(100);
		Assert.Equal(0, farsh.speed);
		float idle = carpet.position.z;
		Hold(50);
		Assert.Equal(idle, carpet.position.z);
		Hold(60, KeyCode.LeftArrow);
		Assert.InRange(farsh.speed, -5.11f, -5);
	}

	[Theory]
	[InlineData(KeyCode.D, 1)]
	[InlineData(KeyCode.A, -1)]
	public void DAndAPushTheBallAlongZSpinningIt(KeyCode key, int direction)
	{
		Scenes.Start("ball");
		Hold(1, key);
		Rigidbody ball = Find("ball").rigidbody;
		// With mass 1 and a 0.02 s step, a push of ±1.5 held for one frame gives a z velocity of
		// ±0.03.
		Assert.Equal(direction * 1.5f * 0.02f, ball.velocity.z, 4);
		// Spun about x: the top tips the way the ball is pushed.
		Vector3 top = ball.transform.rotation * new Vector3(0, 1, 0);
		Assert.Equal(0, top.x, 4);
		Assert.Equal(direction, MathF.Sign(top.z));
	}

	[Fact]
	public void WSendsTheRestingBallUpButNotAFallingOne()
	{
		Scenes.Start("ball");
		Rigidbody ball = Find("ball").rigidbody;
		Hold(10);
		Hold(1, KeyCode.W);
		Hold(1);
		Assert.True(ball.velocity.y > 0);
		while (ball.velocity.y >= 0)
			Hold(1);
		float falling = ball.velocity.y;
		Hold(1, KeyCode.W);
		Hold(1);
		// A W pressed while falling adds nothing. The two frames after it only add gravity, 2 ×
		// 9.81 × 0.02 ≈ 0.39 downward.
		Assert.Equal(falling - 2 * 9.81f * 0.02f, ball.velocity.y, 3);
	}
}
