/*
 * Holds game-wide state and tuning as static fields that the enemy, spawner and flashlight scripts
 * read and write directly, so one value is shared by every instance. The per-colour factors scale
 * enemy speed, hit points, spawn waits and attack rate, while the beam and aggro values size the
 * flashlight's child transforms.
 */
using UnityEngine;

[System.Serializable]
public class global : MonoBehaviour {
	public static int firstLoad;
	public static bool tutorial = true;
	public static int postGame;
	public static int startingMenuLoc;
	public static Vector3 playerPosition;
	/// <summary>
	/// Set to batterylifeMax by flashlight.Start, reduced by batterylifeDrainSpeed each frame the
	/// beam is on, and raised by batteryRegenRate while r is held.
	/// </summary>
	public static float batterylife;
	public static float batterylifeMax = 100;
	public static float batterylifeDrainSpeed = 2;
	public static float batteryRegenRate = 1;
	
	/// <summary>
	/// These become the lightbeam transform's local z scale (length) and x scale (width), with the
	/// larger pair used while Fire1 is held.
	/// </summary>
	public static float beamLengthOn = 25;
	public static float beamLengthOff = 18;
	public static float beamWidthOn = 3.5f;
	public static float beamWidthOff = 2;
	
	public static int maxLife = 3;
	
	/// <summary>
	/// The aggro transform's uniform scale is baseAggro × aggro normally and baseAggro × bonusAggro
	/// while recharging.
	/// </summary>
	public static float baseAggro = 33;
	public static float aggro = 1;
	public static float bonusAggro = 1.3f;
	

	public static float areaX = 360;
	public static float areaZ = 360;
	
	public static float startingX = 1000;
	public static float startingZ = 1000;

	public static int numSpiritsToMake = 3;
	public static int numSpiritsToRescue = 2;
	public static float spiritMoveSpeed = 0.25f;
	
	public static float sprintSpeed = 10;
	public static float normalSpeed = 6;
	public static float energy;
	public static float energyMax = 100;
	public static float energyDrainSpeed = 4;
	public static float energyRecharge = 1;
	/// <summary>
	/// Each spawner loop checks this before every wait and stops once it is false.
	/// </summary>
	public static bool playing;
	
	public static float redSpawn = 1;
	public static float greenSpawn = 1;
	public static float blackSpawn = 1;

	public static float redHP = 1;
	public static float greenHP = 1;
	public static float blackHP = 1;

	public static float redMove = 1;
	/// <summary>
	/// This is the upper bound of Slide's roll against 0.3, so values above 1 make sliding rarer.
	/// </summary>
	public static float evade = 1;
	/// <summary>
	/// This is the jump count in teleport. Because it is an int, 15/blackTeleport truncates there.
	/// </summary>
	public static int blackTeleport = 11;
	public static float greenAttackRate = 1;
	public static float spiritMove = 1;
	
	public static int difficulty = 2;
	public static float lightDamage = 1;
	public static float fog = 1;
	public static bool canMove;
	
	public static int numNights;
	public static int currentNight;
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
}
