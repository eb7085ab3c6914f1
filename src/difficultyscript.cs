using UnityEngine;

public class difficultyscript : MonoBehaviour {
 /// <summary>
 /// The last step of the menu between nights: the button leads to the night scene, which shows the next night.
 /// </summary>
 public void OnGUI()
{
	if(GUI.Button(new Rect(Screen.width/2 - 50, Screen.height/2 - 25, 100, 50), "Continue"))
	 	{
	 	Application.LoadLevel("start");
	 	}
	}
}
