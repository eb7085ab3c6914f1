/*
 * Drives whole nights through the screens that follow them, checking what is shown after a
 * survived, a lost and a final night. A night is won with Rescue and lost with Lose. The next
 * screens are reached by clicking drawn buttons, found by their text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BetweenNightsTests : Play
{
	static (string kind, Rect rect, string text) Button(string text)
	{
		return Drawn("Button").Single(b => b.text == text);
	}

	[Fact]
	public void ASurvivedNightLeadsThroughAnUpgradeToTheNextNight()
	{
		Rescue(StartNight(true));
		Assert.Contains(Drawn("Label"), l => l.text == "You survived the night");
		Click(Button("Continue"));
		Frames(2);
		Assert.Contains(Object.FindObjectsOfType<GUIText>(), t => t.text == "Choose an upgrade");
		UpgradeStuff menu = Object.FindObjectsOfType<UpgradeStuff>().Single();
		// The first offered upgrade names a static field of global through upgraded. A changed
		// value after the click shows the upgrade took hold, and the same value after the next
		// start shows it lasts into the next night.
		var field = typeof(global).GetField(upgraded[menu.choice1]);
		object before = field.GetValue(null);
		Click(Drawn("Button")[0]);
		object after = field.GetValue(null);
		Assert.NotEqual(before, after);
		Frames(4);
		Assert.Contains(Object.FindObjectsOfType<GUIText>(), t => t.text == "Next night");

		Click(Button("Continue"));
		Engine.Frame();
		Assert.Contains(Drawn("Label"), l => l.text == "Night 2 out of 6");
		ClickStart(true);
		Assert.Equal(after, field.GetValue(null));
		Assert.Equal(0, global.postGame);
	}

	static void Lose(player player)
	{
		// Three shadows are dropped on the player, five frames apart, so each takes one of the
		// three lives in turn.
		for (int hit = 0; hit < 3; hit++)
		{
			Spawn(player, 1, player.transform.position.x, player.transform.position.z);
			Frames(5);
		}
	}

	[Fact]
	public void ALostNightCanBeRetriedWithFullLifeOrLeftForTheMenu()
	{
		Lose(StartNight(true));
		Assert.Contains(Drawn("Label"), l => l.text == "You did not survive the nightmare");
		Click(Button("Retry"));
		Engine.Frame();
		Assert.Contains(Drawn("Label"), l => l.text == "Night 1 out of 6");
		player player = ClickStart(true);
		Assert.Equal(3, Drawn("Box").Count(b => b.text == ""));

		Lose(player);
		Click(Button("Main Menu"));
		Engine.Frame();
		Assert.Equal(new[] { "Title", "Start" }, Object.FindObjectsOfType<GUIText>().Select(t => t.text));
	}

	[Fact]
	public void TheLastNightOfAHardGameSubmitsEveryCompletionUpToHard()
	{
		// Button index 2 is hard, and setting the night counter to 10 makes the night started next
		// count as the last one.
		NewGame(2);
		global.currentNight = 10;
		Rescue(ClickStart(true));
		Assert.Contains(Drawn("Label"), l => l.text == "You survived the nightmare!");
		Assert.Equal(new[] { "gameCompleteEasy", "gameCompleteMedium", "gameCompleteHard" }.Select(s => "kongregate.stats.submit(" + s + ", 1)"), Application.externalCalls);
		Click(Button("Main Menu"));
		Engine.Frame();
		Assert.Equal(new[] { "Title", "Start" }, Object.FindObjectsOfType<GUIText>().Select(t => t.text));
	}
}
