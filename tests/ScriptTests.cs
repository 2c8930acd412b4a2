/*
 * Drives each script through the scene that StuntScene.Build makes and through the frame loop at
 * 0.02 s a frame. The constructor rebuilds the scene for every test, and the helpers send the same
 * messages as the example's press, hit and tap commands. The assertions read results back through
 * objects found by name: joint motors, flip labels, velocities, colours, trail time, and whether
 * an object is still live.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in holds one scene for the process: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each script through the example's scene and the stand-in's frame loop.</summary>
public class ScriptTests {
	/// <summary>
	/// These are the speed and torque of joints 3, 6, 7, 8, 9 and 10 before any drive: speed 0,
	/// with torque 1.5 on the first two and 3 on the rest.
	/// </summary>
	static readonly (float, float)[] Idle = { (0, 1.5f), (0, 1.5f), (0, 3), (0, 3), (0, 3), (0, 3) };

	public ScriptTests() {
		// xUnit makes a new instance for each test, so each test starts on a fresh scene at time
		// 0. PlayerPrefs is static and is not cleared, so the tests that rely on vd set it
		// themselves.
		StuntScene.Build();
	}

	/// <summary>
	/// This returns null once an object has been destroyed, because Kill removes it from the live
	/// list. The Assert.Null checks rely on this.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name);

	static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			Engine.RunFrame(0.02f);
		}
	}

	/// <summary>Speed and torque of the joints stikma drives: 3, 6, 7, 8, 9, 10.</summary>
	static (float, float)[] Motors() => new[] { 3, 6, 7, 8, 9, 10 }
		.Select(i => Find("stickman").transform.GetChild(i).GetComponent<HingeJoint2D>().motor)
		.Select(m => (m.motorSpeed, m.maxMotorTorque)).ToArray();

	static void Press(params string[] methods) {
		foreach (string method in methods) {
			Find("stickman").SendMessage(method);
		}
	}

	static void Hit(string name, float speed) {
		// The velocity is (speed, 0), so its magnitude equals the speed passed in.
		Find(name).SendMessage("OnCollisionEnter2D", new Collision2D { relativeVelocity = new Vector2(speed, 0) });
	}

	static Vector2 Velocity(string name) => Find(name).GetComponent<Rigidbody2D>().velocity;

	static void Turn(params float[] angles) {
		foreach (float angle in angles) {
			// Only the z angle is set, and each angle gets its own frame, so the scripts see every
			// step of the turn.
			Find("body").transform.rotation = Quaternion.Euler(0, 0, angle);
			Frames(1);
		}
	}

	static string Label(string name) => Find(name).GetComponent<Text>().text;

	[Fact]
	public void MotorsStayIdleUntilEnabled() {
		// One frame first runs every script's Start before any message is sent.
		Frames(1);
		Assert.Equal(Idle, Motors());
		Press("DrivePrimaryMotors", "DriveSecondaryMotors");
		Assert.Equal(Idle, Motors());
	}

	[Fact]
	public void PrimaryAndSecondaryDrivesTurnOppositeWays() {
		Frames(1);
		Press("EnablePrimaryMotors", "DrivePrimaryMotors");
		// The primary drive leaves joints 3 and 6 idle. It sets joints 7 and 10 to +300 and joints
		// 8 and 9 to -300, each with torque 2000; 300 is the MotorSpeed set in Build.
		Assert.Equal(new (float, float)[] { (0, 1.5f), (0, 1.5f), (300, 2000), (-300, 2000), (-300, 2000), (300, 2000) }, Motors());
		Press("EnableSecondaryMotors", "DriveSecondaryMotors");
		// The secondary drive adds +300 on joints 3 and 6 and reverses the sign on joints 7 to 10.
		Assert.Equal(new (float, float)[] { (300, 2000), (300, 2000), (-300, 2000), (300, 2000), (300, 2000), (-300, 2000) }, Motors());
	}

	[Fact]
	public void StopsReturnToIdleAndDisarm() {
		Frames(1);
		Press("EnablePrimaryMotors", "EnableSecondaryMotors", "DriveSecondaryMotors", "StopSecondaryMotors");
		Assert.Equal(Idle, Motors());
		Press("DriveSecondaryMotors");
		Assert.Equal(Idle, Motors());
		Press("DrivePrimaryMotors", "StopPrimaryMotors", "DrivePrimaryMotors");
		Assert.Equal(Idle, Motors());
	}

	[Fact]
	public void ModeTwoCountsBackAndFrontFlips() {
		PlayerPrefs.SetInt("vd", 2);
		Frames(1);
		Turn(90, 270, 0);
		// After 90, 270, 0 the label still reads 0; it changes only after one more frame.
		Assert.Equal("0", Label("back"));
		Frames(1);
		Assert.Equal("1", Label("back"));
		Assert.NotNull(Find("marker(Clone)"));
		Turn(270, 90, 0, 0);
		Assert.Equal("1", Label("front"));
		Assert.Equal("1", Label("back"));
	}

	[Fact]
	public void ModeOneCountsOnlyWhileGameIsOn() {
		PlayerPrefs.SetInt("vd", 1);
		Frames(1);
		Turn(90, 270, 0, 0);
		Assert.Equal("1", Label("back"));
		Find("flip").GetComponent<commonbt>().game = false;
		Turn(270, 90, 0, 0);
		Assert.Equal("0", Label("front"));
		Assert.Equal("1", Label("back"));
	}

	[Fact]
	public void HardHitExplodesAndPushesOnlyInsideTheRadius() {
		Frames(1);
		Find("body").transform.position = new Vector3(10, 0, 0); // 7 from tnt1, past minr * radiuse = 6
		// Speed 7 leaves tnt1 in place; speed 8 sets it off.
		Hit("tnt1", 7);
		Frames(1);
		Assert.NotNull(Find("tnt1"));
		Assert.Null(Find("explosion(Clone)"));
		Hit("tnt1", 8);
		// The head, about 3.35 away, gets speed 10 pushing it to negative x. The car, 3 away, gets
		// (20, 0). The body, 7 away, gets nothing.
		Assert.Equal(10, Velocity("head").magnitude, 3);
		Assert.True(Velocity("head").x < 0);
		Assert.Equal(new Vector2(20, 0), Velocity("car"));
		Assert.Equal(new Vector2(0, 0), Velocity("body"));
		Assert.Equal(5, Find("explosion(Clone)").transform.localScale.x);
		Frames(1);
		// tnt1 is gone after the next frame's due destroys run.
		Assert.Null(Find("tnt1"));
	}

	[Fact]
	public void TapExplodesWithNoSpeedCheck() {
		Frames(1);
		Find("tnt1").SendMessage("OnMouseDown");
		Assert.Equal(10, Velocity("head").magnitude, 3);
		Assert.NotNull(Find("explosion(Clone)"));
		Frames(1);
		Assert.Null(Find("tnt1"));
	}

	[Fact]
	public void HardHitShocksOnceUntilReloaded() {
		Frames(1);
		shock head = Find("head").GetComponent<shock>();
		Hit("head", 20);
		Assert.Equal(0, head.colshock);
		Hit("head", 30);
		// A second hit at 30 within these 10 frames does not count again.
		Frames(10);
		Hit("head", 30);
		Assert.Equal(1, head.colshock);
		Assert.Equal(1, Find("levelcontrol").GetComponent<levcontroll>().collshock);
		Assert.Equal(Color.red, Find("head").GetComponent<SpriteRenderer>().color);
		// After 40 more frames (0.8 s) the colour is back to white and the next hit counts.
		Frames(40);
		Assert.Equal(Color.white, Find("head").GetComponent<SpriteRenderer>().color);
		Hit("head", 30);
		Assert.Equal(2, head.colshock);
	}

	[Fact]
	public void WonLevelKeepsCollshock() {
		Frames(1);
		// With wind set, shock still counts its own colshock, but the level's collshock stays at
		// 0.
		Find("levelcontrol").GetComponent<levcontroll>().wind = true;
		Hit("head", 30);
		Assert.Equal(1, Find("head").GetComponent<shock>().colshock);
		Assert.Equal(0, Find("levelcontrol").GetComponent<levcontroll>().collshock);
	}

	[Fact]
	public void TrailGrowsAboveNachAndShrinksBelow() {
		Find("body").GetComponent<Rigidbody2D>().velocity = new Vector2(25, 0);
		Frames(20);
		// Speed 25 for 20 frames grows the trail time to between 1 and 1.1. Speed 20 for 15 frames
		// brings it to 0.
		Assert.InRange(Find("trail").GetComponent<TrailRenderer>().time, 1, 1.1f);
		Find("body").GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
		Frames(15);
		Assert.Equal(0, Find("trail").GetComponent<TrailRenderer>().time);
	}

	[Fact]
	public void BlinkTogglesEveryTrel() {
		SpriteRenderer sprite = Find("blink").GetComponent<SpriteRenderer>();
		Frames(1);
		Assert.True(sprite.enabled);
		Frames(25);
		Assert.False(sprite.enabled);
		Frames(25);
		Assert.True(sprite.enabled);
	}

	[Fact]
	public void BlinkIsDestroyedAfterDest() {
		Find("blink").GetComponent<BlinkingSprite>().dest = 1;
		// Fifty frames bring the decimal clock to exactly 1 s, and the object is still live then.
		// It is gone after the 51st frame, at 1.02 s.
		Frames(50);
		Assert.NotNull(Find("blink"));
		Frames(1);
		Assert.Null(Find("blink"));
	}
}
