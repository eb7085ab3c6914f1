using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new run of the game would: global's first values, no input, no objects.
public abstract class Play
{
	static readonly FieldInfo[] globals = typeof(global).GetFields().Where(f => f.IsStatic).ToArray();
	static readonly object[] firstValues = globals.Select(f => f.GetValue(null)).ToArray();

	// The global each upgrade raises or lowers, by its index.
	protected static readonly string[] upgraded = { "sprintSpeed", "energyRecharge", "lightDamage", "bonusAggro", "aggro", "batteryRegenRate", "batterylifeMax", "fog", "beamWidthOn", "maxLife" };

	protected Play()
	{
		for (int i = 0; i < globals.Length; i++) globals[i].SetValue(null, firstValues[i]);
		Input.ResetInputAxes();
		Screen.lockCursor = false;
		Application.externalCalls.Clear();
		UnityEngine.Random.InitState(1);
		Host.Register();
		Engine.scenes["none"] = delegate { };
		Engine.Load("none");
	}

	protected static void Load(string scene)
	{
		Engine.Load(scene);
		Engine.Frame();
	}

	// From the title screen to the night scene of the new game, at the difficulty's button.
	protected static void NewGame(int difficulty)
	{
		Load("menu");
		Click(Drawn("Button")[0]);
		Frames(105);
		Click(Drawn("Button")[difficulty]);
		Engine.Frame();
	}

	// Starts the first night of an easy game; a calm one spawns no shadows.
	protected static player StartNight(bool calm)
	{
		NewGame(0);
		return ClickStart(calm);
	}

	protected static player ClickStart(bool calm)
	{
		if (calm) global.redSpawn = global.greenSpawn = global.blackSpawn = 1000;
		Click(Drawn("Button").Single(b => b.text == "Start"));
		Frames(2);
		return UnityEngine.Object.FindObjectsOfType<player>().Single();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	protected static (string kind, Rect rect, string text)[] Drawn(string kind)
	{
		return GUI.drawn.Where(d => d.kind == kind).ToArray();
	}

	protected static void Click((string kind, Rect rect, string text) button)
	{
		Input.Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
		Engine.Frame();
	}

	// Brings an enemy in as the player's spawner does, at a chosen point.
	protected static enemyscript Spawn(player player, int type, float x, float z)
	{
		Transform prefab = player.GetComponent<enemyspawner>().enemyToSpawn;
		enemyscript enemy = ((Transform)UnityEngine.Object.Instantiate(prefab, new Vector3(x, 1, z), Quaternion.identity)).GetComponent<enemyscript>();
		enemy.type = type;
		return enemy;
	}

	// Runs the player into spirits until the night is survived.
	protected static void Rescue(player player)
	{
		while (player)
		{
			player.transform.position = UnityEngine.Object.FindObjectsOfType<spiritscript>()[0].transform.position;
			Frames(2);
		}
	}
}
