/*
 * Checks the shadows and spirits of a night: where the spawner brings shadows, how each type
 * moves, hunts and dies, what a hit costs, and how rescuing spirits ends the night. Most tests
 * place shadows with Spawn on calm nights, so the spawner adds none of its own.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShadowTests : Play
{
	static float Distance(Transform a, Transform b)
	{
		float x = a.position.x - b.position.x, z = a.position.z - b.position.z;
		return System.MathF.Sqrt(x * x + z * z);
	}

	[Fact]
	public void TheSpawnerBringsAllThreeTypesTwentyToTwentyNineUnitsAwaySoonerEachTime()
	{
		player player = StartNight(false);
		enemyspawner spawner = player.GetComponent<enemyspawner>();
		var seen = new System.Collections.Generic.Dictionary<enemyscript, float>();
		// The loop runs until a shadow of each of the three types has appeared, or until 1200
		// frames have passed.
		for (int frame = 0; frame < 1200 && seen.Keys.Select(e => e.type).Distinct().Count() < 3; frame++)
		{
			Engine.Frame();
			// Each shadow's distance is recorded once, on the first frame it is found, so its
			// later movement does not change the value.
			foreach (var enemy in Object.FindObjectsOfType<enemyscript>().Where(e => !seen.ContainsKey(e))) seen[enemy] = Distance(enemy.transform, player.transform);
		}
		Assert.Equal(new[] { 0, 1, 2 }, seen.Keys.Select(e => e.type).Distinct().OrderBy(t => t));
		Assert.All(seen.Values, d => Assert.InRange(d, 20, 29));
		Assert.True(spawner.s1 < 5 && spawner.s2 < 7 && spawner.s3 < 7);
	}

	[Fact]
	public void EachTypeHasItsColourSpeedAndHpWandersToItsWaypointsAndRedsChase()
	{
		player player = StartNight(true);
		// Each shadow is placed 100 units off the player's start at (1000, 1000), along both x and
		// z.
		enemyscript green = Spawn(player, 1, 900, 900), black = Spawn(player, 2, 1100, 900), red = Spawn(player, 0, 1100, 1100);
		Frames(4);
		Assert.Equal((125f, 0f, 0f), (red.hp, red.renderer.material.color.g, red.renderer.material.color.b));
		Assert.InRange(red.speed, 0.05f, 0.075f);
		Assert.InRange(green.renderer.material.color.g, 0, 0.3f);
		Assert.Equal(175, green.hp);
		Assert.Equal((400f, "(0.00, 0.00, 0.00)"), (black.hp, black.renderer.material.color.ToString()));
		float toWaypoint = Distance(red.transform, red.createdWaypoint);
		Engine.Frame();
		Assert.Equal(toWaypoint - 0.1f, Distance(red.transform, red.createdWaypoint), 3);
		Vector3 waypoint = red.createdWaypoint.position;
		Frames(150);
		Assert.NotEqual(waypoint.ToString(), red.createdWaypoint.position.ToString());

		red.target = player.transform;
		float toPlayer = Distance(red.transform, player.transform);
		Frames(10);
		// A red given a target closes on it by its own speed every frame, so ten frames take 10
		// times speed off the distance.
		Assert.Equal(toPlayer - 10 * red.speed, Distance(red.transform, player.transform), 2);

		green.target = player.transform;
		Vector3 before = green.transform.position;
		for (int frame = 0; frame < 300 && !green.sliding; frame++) Engine.Frame();
		Frames(15);
		float x = green.transform.position.x - before.x, z = green.transform.position.z - before.z;
		Assert.Equal(4.8f, System.MathF.Sqrt(x * x + z * z), 3);
		float toTarget = System.MathF.Atan2(1000 - before.x, 1000 - before.z), lunge = System.MathF.Atan2(x, z);
		// Atan2 of x over z gives each heading measured from the z axis. The lunge is expected to
		// lie 30 to 45 degrees off the straight line to the player at (1000, 1000).
		Assert.InRange(System.Math.Abs(lunge - toTarget) / Mathf.Deg2Rad, 30, 45);
	}

	[Fact]
	public void TheAggroSphereSetsRedsHuntingAndBlacksTeleportingInHops()
	{
		player player = StartNight(true);
		// Both reds are 10 units off the player in x and z, about 14.1 units away.
		enemyscript red = Spawn(player, 0, 1010, 990), other = Spawn(player, 0, 990, 990);
		Engine.Frame();
		Assert.Equal(player.transform, red.target);
		Assert.Equal(0.1f, RenderSettings.fogColor.r, 4);
		red.transform.position = new Vector3(1100, 1, 1100);
		Engine.Frame();
		Assert.Null(red.target);
		Assert.Equal(0.05f, RenderSettings.fogColor.r, 4);
		Object.Destroy(other.gameObject);

		enemyscript black = Spawn(player, 2, 1010, 990);
		Engine.Frame();
		// A black inside the sphere is moved to 15 units ahead of the player along z, and 61
		// frames later it is 14 units away.
		Assert.Equal("(1000.0, 1.0, 1015.0)", black.transform.position.ToString());
		Frames(61);
		Assert.Equal(14, Distance(black.transform, player.transform), 3);
	}

	[Fact]
	public void TheHighBeamBurnsShadowsAndAGreenInTheLitBeamTurnsOnThePlayer()
	{
		player player = StartNight(true);
		enemyscript red = Spawn(player, 0, 1100, 1100), green = Spawn(player, 1, 900, 900);
		Frames(60);
		Input.Press("mouse 0");
		Engine.Frame();
		// The red is set 20 units ahead along z, in the held high beam, and two frames take its hp
		// from 125 to 75.
		red.transform.position = new Vector3(1000, 1, 1020);
		Frames(2);
		Assert.Equal(75, red.hp);
		Frames(3);
		Assert.False(red);
		Assert.Equal(new[] { "kongregate.stats.submit(shadowsKilled, 1)" }, Application.externalCalls);

		Input.Release("mouse 0");
		// With the button released, a green 10 units ahead in the lit beam turns on the player and
		// growls once. In 12 frames it moves about 6 units aside in x.
		green.transform.position = new Vector3(1000, 1, 1010);
		Engine.Frame();
		Assert.Equal(player.transform, green.target);
		Assert.Equal(new[] { green.growl1 }, green.audio.played);
		Frames(12);
		Assert.InRange(System.MathF.Abs(green.transform.position.x - 1000), 5.9f, 6.1f);
	}

	[Fact]
	public void EachHitCostsALifeAndFlashesTheFogAndTheLastEndsTheNight()
	{
		player player = StartNight(true);
		for (int hit = 1; hit <= 3; hit++)
		{
			enemyscript enemy = Spawn(player, 1, 1000, 1000.5f);
			// The last life is taken by two shadows at once.
			if (hit == 3) Spawn(player, 1, 1000, 1000.5f);
			Engine.Frame();
			Assert.Equal("(1.00, 0.00, 0.00)", RenderSettings.fogColor.ToString());
			Frames(4);
			Assert.False(enemy);
			Assert.Equal("(0.00, 0.00, 0.10)", RenderSettings.fogColor.ToString());
			Assert.Equal(3 - hit, Drawn("Box").Count(b => b.text == ""));
		}
		Assert.False(player);
		// postGame 2 marks a lost night, while a survived night at the end of this class expects
		// 1.
		Assert.Equal(2, global.postGame);
		Assert.Contains(Drawn("Label"), l => l.text == "You did not survive the nightmare");
	}

	[Fact]
	public void SpiritsWanderUnderTheirBeamAndTheLastRescueEndsTheNight()
	{
		player player = StartNight(true);
		spiritscript spirit = Object.FindObjectsOfType<spiritscript>()[0];
		Engine.Frame();
		Assert.Equal(spirit.transform.position.ToString(), spirit.line.GetPosition(0).ToString());
		Assert.Equal(spirit.transform.position.y + 10, spirit.line.GetPosition(1).y);
		// A waypoint only 2 units ahead is expected to be replaced by a new one within ten frames.
		spirit.createdWaypoint.position = spirit.transform.position + spirit.transform.forward * 2;
		Vector3 waypoint = spirit.createdWaypoint.position;
		Frames(10);
		Assert.NotEqual(waypoint.ToString(), spirit.createdWaypoint.position.ToString());

		player.transform.position = spirit.transform.position;
		Engine.Frame();
		Assert.False(spirit);
		Assert.Contains(Drawn("Label"), l => l.text == "Spirits remaining: 1");
		player.transform.position = Object.FindObjectsOfType<spiritscript>()[0].transform.position;
		Frames(2);
		Assert.False(player);
		// Reaching the last spirit ends the night with postGame 1 and raises the night counter to
		// 2.
		Assert.Equal((1, 2), (global.postGame, global.currentNight));
		Assert.Contains(Drawn("Label"), l => l.text == "You survived the night");
	}
}
