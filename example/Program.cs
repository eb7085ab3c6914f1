// The host's part. Unity would load the scenes "menu" and "start" and their prefabs from the game's assets; here they
// are built from the game's scripts, and typed commands run the frames. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Host
{
	public static void Main()
	{
		Register();
		Engine.Load("menu");
		Run("wait 1");
		for (string line; (line = Console.ReadLine()) != null; ) Run(line);
	}

	public static void Register()
	{
		Engine.scenes["menu"] = Menu;
		Engine.scenes["start"] = Night;
	}

	// Runs one command, then prints what OnGUI drew in the last frame, the live GUITexts and the world.
	public static void Run(string command)
	{
		string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		switch (word.Length == 0 ? "" : word[0])
		{
			case "click": Input.Click(float.Parse(word[1]), float.Parse(word[2])); frames = 2; break;
			case "press": Input.Press(Key(word[1])); break;
			case "release": Input.Release(Key(word[1])); break;
			case "mouse": Input.mousePosition = new Vector3(float.Parse(word[1]), Screen.height - float.Parse(word[2]), 0); break;
			case "wait": frames = Math.Max(1, int.Parse(word[1])); break;
			default: Console.WriteLine("commands: click X Y, press KEY, release KEY, mouse X Y, wait N"); return;
		}
		for (int i = 0; i < frames; i++) Engine.Frame();
		foreach (var d in GUI.drawn) Console.WriteLine(d.kind + " " + d.rect + " " + d.text);
		foreach (var text in UnityEngine.Object.FindObjectsOfType<GUIText>()) Console.WriteLine("GUIText " + text.text);
		Console.WriteLine(World());
		Console.WriteLine();
	}

	static string Key(string name)
	{
		return name == "shift" ? "left shift" : name == "mouse" ? "mouse 0" : name;
	}

	// Stands in for the renderer.
	static string World()
	{
		var seen = new List<string>();
		foreach (var p in UnityEngine.Object.FindObjectsOfType<player>()) seen.Add("player " + p.transform.position + " yaw " + p.transform.rotation.eulerAngles.y.ToString("F0"));
		foreach (var e in UnityEngine.Object.FindObjectsOfType<enemyscript>()) seen.Add("enemy " + e.type + " " + e.transform.position + " hp " + e.hp.ToString("F0"));
		foreach (var s in UnityEngine.Object.FindObjectsOfType<spiritscript>()) seen.Add("spirit " + s.transform.position);
		seen.Add("fog " + RenderSettings.fogColor + " " + RenderSettings.fogDensity.ToString("F2"));
		return string.Join("; ", seen);
	}

	static GameObject Make(string name, string tag, Transform parent)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.parent = parent;
		return made;
	}

	static GUIText Text(string text)
	{
		GUIText made = Make("text", "Untagged", null).AddComponent<GUIText>();
		made.text = text;
		Engine.Prefab(made.gameObject);
		return made;
	}

	static void Fog()
	{
		RenderSettings.fogColor = new Color(0, 0, 0.1f);
		RenderSettings.fogDensity = 0.05f;
	}

	static void Menu()
	{
		Fog();
		GameObject camera = Make("Main Camera", "MainCamera", null);
		camera.AddComponent<Camera>();
		mainmenu menu = camera.AddComponent<mainmenu>();
		menu.t1 = Text("Title");
		menu.t2 = Text("Choose a difficulty");
		menu.t3 = Text("Easy");
		menu.t4 = Text("Medium");
		menu.t5 = Text("Hard");
		menu.t6 = Text("Start");
		menu.t7 = Text("Choose an upgrade");
		menu.t8 = Text("Next night");
		GameObject upgrade = Make("upgrade", "Untagged", null);
		upgrade.AddComponent<UpgradeStuff>();
		menu.upgrade = Engine.Prefab(upgrade);
		GameObject difficulty = Make("difficulty", "Untagged", null);
		difficulty.AddComponent<difficultyscript>();
		menu.difficulty = Engine.Prefab(difficulty);
	}

	static void Night()
	{
		Fog();
		Make("kong", "kong", null).AddComponent<Kongregate>();
		Make("start", "Untagged", null).AddComponent<clicktostart>().player = Player();
		Border(-global.areaX / 2, 0, 20, global.areaZ);
		Border(global.areaX / 2, 0, 20, global.areaZ);
		Border(0, -global.areaZ / 2, global.areaX, 20);
		Border(0, global.areaZ / 2, global.areaX, 20);
	}

	// A trigger box along an edge of the play area.
	static void Border(float x, float z, float width, float length)
	{
		GameObject border = Make("border", "border", null);
		border.AddComponent<BoxCollider>();
		border.transform.position = new Vector3(global.startingX + x, 1, global.startingZ + z);
		border.transform.localScale = new Vector3(width, 50, length);
	}

	static Transform Player()
	{
		Transform waypoint = Trigger(Make("waypoint", "Untagged", null));
		GameObject root = Make("player", "Player", null);
		player script = root.AddComponent<player>();
		script.playerHitSount = new AudioClip();
		script.spiritToMake = Spirit(waypoint);
		root.AddComponent<CharacterMotor>();
		mouselook2 look = root.AddComponent<mouselook2>();
		look.deadZoneX = 0.3f;
		look.deadZoneY = 0.3f;
		look.sensitivityX = 1;
		look.sensitivityY = 0.5f;
		root.AddComponent<enemyspawner>().enemyToSpawn = Enemy(waypoint);
		root.AddComponent<tutorial>();
		root.AddComponent<AudioSource>();
		root.AddComponent<SphereCollider>();
		Make("Main Camera", "MainCamera", root.transform).AddComponent<Camera>();
		GameObject sphere = Make("Sphere", "Untagged", root.transform);
		sphere.AddComponent<flashlight>();
		sphere.AddComponent<Light>();
		GameObject beam = Make("lightbeam", "Untagged", root.transform);
		beam.AddComponent<beamstuff>();
		beam.AddComponent<BoxCollider>();
		beam.transform.localScale = new Vector3(global.beamWidthOff, 2, global.beamLengthOff);
		GameObject aggro = Make("aggro", "Untagged", root.transform);
		aggro.AddComponent<aggroscript>();
		aggro.AddComponent<SphereCollider>();
		aggro.transform.localScale = new Vector3(global.baseAggro, global.baseAggro, global.baseAggro);
		return Engine.Prefab(root);
	}

	static Transform Enemy(Transform waypoint)
	{
		GameObject enemy = Make("enemy", "enemy", null);
		enemyscript script = enemy.AddComponent<enemyscript>();
		script.waypoint = waypoint;
		script.growl1 = new AudioClip();
		GameObject death = Make("spiritDeath", "Untagged", null);
		death.AddComponent<spiritdeathscript>();
		script.spiritDeath = Engine.Prefab(death);
		enemy.AddComponent<Renderer>();
		enemy.AddComponent<AudioSource>();
		return Trigger(enemy);
	}

	static Transform Spirit(Transform waypoint)
	{
		GameObject spirit = Make("spirit", "spirit", null);
		spiritscript script = spirit.AddComponent<spiritscript>();
		script.waypoint = waypoint;
		spirit.AddComponent<Renderer>();
		script.line = spirit.AddComponent<LineRenderer>();
		return Trigger(spirit);
	}

	static Transform Trigger(GameObject prefab)
	{
		prefab.AddComponent<SphereCollider>();
		return Engine.Prefab(prefab);
	}
}
