using UnityEngine;

public class Kongregate : MonoBehaviour {
/// <summary>
/// Submits one statistic to the Kongregate page that hosts the game.
/// </summary>
public void makeCall(string stat, int value)
{
	Application.ExternalCall("kongregate.stats.submit", stat, value);
}
}
