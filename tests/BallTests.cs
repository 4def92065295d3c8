/*
 * Drives the Ball scene through Program.Command and checks the rolling ball, the spinning pickups,
 * the pickup count and win text, and the camera. The constructor runs before each test: it resets
 * both axes, since Input is static and would keep values an earlier test set, then loads the scene
 * fresh.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MenuTests;

public class BallTests {
	Transform ball;

	public BallTests() {
		Program.Command("axis Horizontal 0");
		Program.Command("axis Vertical 0");
		Program.Load("Ball");
		ball = GameObject.Find("Player").transform;
	}

	[Fact]
	public void HoldingAnAxisPushesTheBallFasterAndFaster() {
		Program.Command("axis Vertical 1");
		Program.Command("wait 0.5");
		float first = ball.position.z;
		Program.Command("wait 0.5");
		// Under a steady push the speed keeps rising, so the second half second covers more ground
		// than the first.
		Assert.True(ball.position.z - first > first && first > 0);
		Assert.Equal(0, ball.position.x);
	}

	[Fact]
	public void PickupsSpinAboutTheirThreeAxes() {
		Vector3 start = GameObject.Find("PickUp 1").transform.localEulerAngles;
		Program.Command("wait 1");
		Assert.Equal("(15, 30, 45)", (GameObject.Find("PickUp 1").transform.localEulerAngles - start).ToString());
	}

	[Fact]
	public void ATouchedPickupDisappearsAndCountsOnce() {
		Program.Command("axis Horizontal 1");
		Program.Command("wait 0.5");
		Assert.Null(GameObject.Find("PickUp 1"));
		Assert.Equal("Count: 1", Get<Text>("countText").text);
		Program.Command("axis Horizontal -1");
		Program.Command("wait 1");
		// Rolling back over x = 2 adds nothing, since the touched pickup has left the scene.
		Assert.True(ball.position.x < 2);
		Assert.Equal("Count: 1", Get<Text>("countText").text);
	}

	[Fact]
	public void TwelvePickupsWin() {
		Program.Command("axis Horizontal 1");
		// At this point fewer than twelve pickups have been touched; half a second more takes the
		// ball past x = 23 and the last one.
		Program.Command("wait 2");
		Assert.Equal("", Get<Text>("winText").text);
		Program.Command("wait 0.5");
		Assert.Equal("Count: 12", Get<Text>("countText").text);
		Assert.Equal("Congratulations! You Win!", Get<Text>("winText").text);
	}

	[Fact]
	public void TheCameraKeepsItsOffsetFromTheBall() {
		Program.Command("axis Horizontal 1");
		Program.Command("axis Vertical -1");
		Program.Command("wait 1");
		// The offset is the camera's start (0, 10, -10) less the ball's start height of 0.5.
		Assert.Equal("(0, 9.5, -10)", (GameObject.Find("Main Camera").transform.position - ball.position).ToString());
	}
}
