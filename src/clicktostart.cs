/*
 * Draws the night screens from shared global state. Until Start is clicked, it shows the night
 * count and spawns the player at the global starting position. Once global.postGame is set, it
 * shows the win or loss screen, with buttons that load the menu or start scenes.
 */
using UnityEngine;

public class clicktostart : MonoBehaviour {
public Transform player;
public bool made = false;
public GUIStyle style;
public void Start () {

 }
 public void Update () {
 }
 
 public void OnGUI()
{
	if(!made){
	GUI.Label(new Rect(Screen.width/2 - 130, Screen.height/2 - 110, 300, 100), "Night " +  global.currentNight + " out of " + global.numNights, style);
	if(GUI.Button(new Rect(Screen.width/2 - 50, Screen.height/2 - 25, 100, 50), "Start"))
	 	{
	 	Instantiate(player,new Vector3(global.startingX,1,global.startingZ),Quaternion.identity);
	 	made = true;
	 	}
	 	}
	if(global.postGame == 1)
	{
	// If currentNight is still within numNights, more nights remain; past it, the whole run is won
	// and the menu opens at location 0.
	if(global.currentNight <= global.numNights)
	{
	GUI.Label(new Rect(Screen.width/2 - 130, Screen.height/2 - 110, 500, 100), "You survived the night", style);
	if(GUI.Button(new Rect(Screen.width/2 - 50, Screen.height/2 - 25, 100, 50), "Continue"))
	 	{
	 	global.startingMenuLoc = 2;
	 	Application.LoadLevel("menu");
	 	}
	 	}
	 	else
	 	{
	 	GUI.Label(new Rect(Screen.width/2 - 130, Screen.height/2 - 110, 500, 100), "You survived the nightmare!", style);
	if(GUI.Button(new Rect(Screen.width/2 - 50, Screen.height/2 - 25, 100, 50), "Main Menu"))
	 	{
	 	global.startingMenuLoc = 0;
	 	Application.LoadLevel("menu");
	 	}
	 	}
	 	}
	 	if(global.postGame == 2)
	{
	GUI.Label(new Rect(Screen.width/2 - 180, Screen.height/2 - 110, 500, 100), "You did not survive the nightmare", style);
	if(GUI.Button(new Rect(Screen.width/2 - 50, Screen.height/2 - 25, 100, 50), "Retry"))
	 	{
	 	Application.LoadLevel("start");
	 	global.postGame = 0;
	 	}
	if(GUI.Button(new Rect(Screen.width/2 - 50, Screen.height - 100, 100, 50), "Main Menu"))
	 	{
	 	global.startingMenuLoc = 0;
	 	Application.LoadLevel("menu");
	 	}
	 	}
	}
}
