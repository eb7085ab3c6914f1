/*
 * Offers two different random upgrades as on-screen buttons. Start rolls them, and OnGUI draws
 * them on each GUI pass. A click applies the chosen stat change to the shared global values, then
 * destroys this object so the offer disappears.
 */
using UnityEngine;

	 

public class UpgradeStuff : MonoBehaviour {
	public int choice1;
	public string choice1d;
	public int choice2;
	public string choice2d;
public void Start()
{

getChoices();
}

public void Update () {
	
	}


		
		
public void getChoices()
{
	// Runs twice: pass 0 fills choice1 and pass 1 fills choice2; Random.Range with int bounds
	// excludes 10, so i falls from 0 to 9.
	for(int j = 0; j<2; j++)
	{
	string description = null;
	int i = Random.Range(0,10);
		if(j==1)
		{
		// Rerolls until the second pick differs from the first, so the two buttons never show the
		// same upgrade.
		while(i == choice1)
		{i = Random.Range(0,10);}
		}
		
		if(i == 0)
		{
			description = "Increased sprint speed";
		}
		if(i == 1)
		{
			description = "Increased stamina regen";
		}
		if(i == 2)
		{
			description = "Increased flashlight damage";
		}
		if(i == 3)
		{
			description = "Decreased recharging battery attraction radius";
		}
		if(i == 4)
		{
			description = "Decreased attraction radius";
		}
		if(i == 5)
		{
			description = "Increased battery charge rate";
		}
		if(i == 6)
		{
			description = "Increased maximum battery charge";
		}
		if(i == 7)
		{
			description = "Decreased fog";
		}
		if(i == 8)
		{
			description = "Increased flashlight spread";
		}
		if(i == 9)
		{
			description = "Additional life";
		}
		if(j == 0)
		{
		choice1 = i;
		choice1d = description;
		}
		if(j == 1)
		{
		choice2 = i;
		choice2d = description;
		}
	}
}
/// <summary>
/// Indices match the descriptions in getChoices; some upgrades add and others multiply, e.g. fog of
/// 100 becomes 95 after one pick of 7.
/// </summary>
public void setUpgrade(int i)
{
	if(i == 0)
	{
		global.sprintSpeed += 1.5f;
	}
	if(i == 1)
	{
		global.energyRecharge+=.15f;
	}
	if(i == 2)
	{
		global.lightDamage+=.2f;
	}
	if(i == 3)
	{
		global.bonusAggro*=.9f;
	}
	if(i == 4)
	{
		global.aggro*=.925f;
	}
	if(i == 5)
	{
		global.batteryRegenRate+=.2f;
	}
	if(i == 6)
	{
		global.batterylifeMax+=20;
	}
	if(i == 7)
	{
		global.fog*=.95f;
	}
	if(i == 8)
	{
		global.beamWidthOn+=.35f;
	}
	if(i == 9)
	{
		global.maxLife+=1;
	}
		Destroy(gameObject);
}

public void OnGUI()
{

	 if(GUI.Button(new Rect(Screen.width/2 - 150, Screen.height/2 - 50, 300, 75), choice1d))
	 	{
	 	setUpgrade(choice1);
	 	}
	 	
	 if(GUI.Button(new Rect(Screen.width/2 - 150, Screen.height/2 + 50, 300, 75), choice2d))
	 	{
	 	setUpgrade(choice2);
	 	}
	}
}
