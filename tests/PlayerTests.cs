/*
 * Checks the player's controls and surroundings on a calm first night: sprint and stamina, turning
 * by key and cursor, the beam and battery, the border fog and the tutorial messages.
 * SmoothFollow2D is checked on objects of its own. Keys are held with Input.Press until
 * Input.Release, and each Engine.Frame is one frame, so the expected values follow from frame
 * counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
	static Transform Child(player player, string name)
	{
		return player.transform.Cast<Transform>().Single(t => t.name == name);
	}

	[Fact]
	public void ShiftSprintsUntilTheEnergyIsGoneThenRestsThreeSeconds()
	{
		player player = StartNight(true);
		Input.Press("w");
		Frames(60);
		// Walking for 60 frames from z 1000 ends at 1006, a tenth of a unit per frame.
		Assert.Equal(1006, player.transform.position.z, 2);
		Input.Press("left shift");
		Frames(10);
		Assert.Equal(50, global.energy);
		// Each of the ten sprint frames covers one sixth of a unit instead of a tenth.
		Assert.Equal(1006 + 10 / 6f, player.transform.position.z, 2);
		Frames(18);
		Assert.True(player.noRun);
		Frames(180);
		Assert.False(player.noRun);
		Input.Release("left shift");
		Frames(100);
		Assert.Equal(80, global.energy);
		// The stamina bar is energy over 80.01 times 200 pixels wide, so 80 energy gives about
		// 199.98.
		Assert.Equal(80 / 80.01f * 200, Drawn("Box").Single(b => b.text == "Stamina").rect.width, 3);
	}

	[Fact]
	public void QTurnsAQuarterInHalfASecondAndTheCursorTurnsAndTilts()
	{
		player player = StartNight(true);
		Input.Press("q");
		Frames(16);
		Assert.Equal(315, player.transform.rotation.eulerAngles.y, 0);
		Frames(15);
		// Held q turns 45 degrees in the first 16 frames and reaches 270 by frame 31.
		Assert.Equal(270, player.transform.rotation.eulerAngles.y, 2);
		Input.Release("q");
		Input.mousePosition = new Vector3(1000, 384, 0);
		Engine.Frame();
		Assert.Equal(270 + 0.5f + 1000 / 665f, player.transform.rotation.eulerAngles.y, 2);
		Input.mousePosition = new Vector3(512, 100, 0);
		Engine.Frame();
		Assert.Equal(0.5f * 269 / 100, Camera.main.transform.rotation.eulerAngles.x, 2);
		// In the corner the cursor turns and tilts as at one pixel from it.
		Input.mousePosition = new Vector3(0, 0, 0);
		Engine.Frame();
		Assert.Equal(270 + 1000 / 665f - 359 + 360, player.transform.rotation.eulerAngles.y, 2);
		Assert.Equal(0.5f * 269 / 100 + 0.5f * 269, Camera.main.transform.rotation.eulerAngles.x, 2);
		Assert.False(Screen.lockCursor);
		Input.Click(512, 384);
		Engine.Frame();
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void TheHighBeamDrainsTheBatteryAndRHoldsTheLightOffToRecharge()
	{
		player player = StartNight(true);
		Transform beam = Child(player, "lightbeam"), aggro = Child(player, "aggro");
		Light light = Child(player, "Sphere").light;
		Frames(60);
		Input.Press("mouse 0");
		Frames(10);
		Assert.Equal((3f, 25f), (beam.localScale.x, beam.localScale.z));
		Assert.Equal(50, beam.GetComponent<beamstuff>().damage);
		Assert.Equal((50f, 1.5f), (light.spotAngle, light.intensity));
		Assert.Equal(62, global.batterylife);
		Assert.Equal(62 / 80.01f * 200, Drawn("Box").Single(b => b.text == "Battery").rect.width, 3);
		Frames(31);
		Assert.Equal(0, global.batterylife);
		Assert.Equal((2f, 18f), (beam.localScale.x, beam.localScale.z));
		Assert.Equal(0, beam.GetComponent<beamstuff>().damage);
		Assert.Equal(30, light.spotAngle);
		Assert.Equal(1, light.intensity, 4);
		Input.Release("mouse 0");
		Input.Press("r");
		Frames(10);
		Assert.False(light.enabled);
		Assert.Equal(10, global.batterylife);
		// Holding r turns the light off and swells the aggro sphere to 1.3 times its scale of 33.
		// Releasing r restores both.
		Assert.Equal(33 * 1.3f, aggro.localScale.x, 3);
		Input.Release("r");
		Engine.Frame();
		Assert.True(light.enabled);
		Assert.Equal(33, aggro.localScale.x);
	}

	[Fact]
	public void WalkingIntoTheBorderThickensTheFogUntilWalkingOut()
	{
		player player = StartNight(true);
		// The player starts 160 units along z from the centre, and 100 frames of w take it on to
		// 1170.
		player.transform.position = new Vector3(1000, 1, 1160);
		Input.Press("w");
		Frames(100);
		Assert.Equal(0.75f, RenderSettings.fogDensity, 4);
		Assert.Contains(Drawn("Label"), l => l.text == "The fog is too dense here, turn back! ");
		Input.Release("w");
		Input.Press("s");
		Frames(20);
		Assert.Equal(0.05f, RenderSettings.fogDensity, 4);
		Assert.DoesNotContain(Drawn("Label"), l => l.text.StartsWith("The fog"));
		// Where two borders overlap, the corner thickens it once and walking out restores it.
		player.transform.position = new Vector3(840, 1, 840);
		Input.Press("a");
		Frames(240);
		Assert.Equal(0.75f, RenderSettings.fogDensity, 4);
		Input.Release("a");
		Input.Release("s");
		Input.Press("w");
		Input.Press("d");
		Frames(240);
		Assert.Equal(0.05f, RenderSettings.fogDensity, 4);
	}

	static string Message()
	{
		// The tutorial message is the label drawn at y 284. When none is drawn, an empty string is
		// returned.
		return Drawn("Label").Where(l => l.rect.y == 284).Select(l => l.text).SingleOrDefault() ?? "";
	}

	[Fact]
	public void TheTutorialShowsItsSixMessagesOnTheFirstNightOnly()
	{
		StartNight(true);
		// The waits add up, so each sample is taken that many frames after the one before it, and
		// only the message's first word is kept.
		var seen = new[] { 90, 120, 210, 390, 360, 360, 420, 450 }.Select(frames => { Frames(frames); return Message().Split(' ')[0]; }).ToArray();
		Assert.Equal(new[] { "Use", "", "To", "Charge", "Press", "Use", "Find", "" }, seen);
		// Reloading the start scene keeps the globals left by the first start, because only Play's
		// constructor resets them. No message is expected then.
		Load("start");
		ClickStart(true);
		Frames(90);
		Assert.Equal("", Message());
	}

	[Fact]
	public void SmoothFollow2DEasesTowardItsTargetInXAndY()
	{
		var follower = new GameObject("follower").AddComponent<SmoothFollow2D>();
		follower.transform.position = new Vector3(0, 0, 3);
		follower.target = new GameObject("target").transform;
		follower.target.position = new Vector3(10, 5, 7);
		Frames(18);
		Assert.InRange(follower.transform.position.x, 3, 7);
		Assert.InRange(follower.transform.position.y, 1.5f, 3.5f);
		Frames(120);
		// Vector3.ToString rounds to one decimal, so this checks that x and y have reached the
		// target while z stays at its own 3.
		Assert.Equal("(10.0, 5.0, 3.0)", follower.transform.position.ToString());
	}
}
