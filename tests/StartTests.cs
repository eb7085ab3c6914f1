/*
 * Follows the menus from the title to a started night. The centre button turns the camera to the
 * difficulty choice, a difficulty sets up the game, and Start places the player, the spirits and
 * the heads-up display.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void TheCentreButtonMovesTheCameraAndADifficultyStartsTheGame()
	{
		Load("menu");
		Transform camera = Camera.main.transform;
		Click(Drawn("Button").Single());
		Frames(100);
		// No buttons are drawn while the camera moves, and the three difficulty buttons appear by
		// frame 105.
		Assert.Empty(Drawn("Button"));
		Frames(5);
		Assert.Equal(new float[] { 220, 330, 440 }, Drawn("Button").Select(b => b.rect.y));
		Assert.Contains(Object.FindObjectsOfType<GUIText>(), t => t.text == "Medium");
		Frames(50);
		Assert.Equal("(0.0, 0.0, 5.0)", camera.position.ToString());
		Assert.Equal(90, camera.rotation.eulerAngles.y, 2);

		Click(Drawn("Button")[1]);

		// Medium, the second button, sets eight nights and a light damage of 1.05.
		Assert.Equal(8, global.numNights);
		Assert.Equal(1.05f, global.lightDamage);
		Assert.Single(Object.FindObjectsOfType<clicktostart>());
		Assert.Empty(Object.FindObjectsOfType<mainmenu>());
	}

	[Fact]
	public void StartPutsInThePlayerTheSpiritsAndTheHud()
	{
		NewGame(0);
		Assert.Contains(Drawn("Label"), l => l.text == "Night 1 out of 6");

		player player = ClickStart(false);

		Assert.Equal("(1000.0, 1.0, 1000.0)", player.transform.position.ToString());
		Assert.Equal(new[] { "Main Camera", "Sphere", "lightbeam", "aggro" }, player.transform.Cast<Transform>().Select(t => t.name));
		var spirits = Object.FindObjectsOfType<spiritscript>();
		Assert.Equal(4, spirits.Length);
		Assert.All(spirits, s => Assert.InRange(s.transform.position.x, 820, 1180));
		// Three boxes with empty text, the lives, are drawn before the two bars.
		Assert.Equal(new[] { "", "", "", "Stamina", "Battery" }, Drawn("Box").Select(b => b.text));
		Assert.Contains(Drawn("Label"), l => l.text == "Spirits remaining: 2");
		Assert.DoesNotContain(Drawn("Button"), b => b.text == "Start");
	}
}
