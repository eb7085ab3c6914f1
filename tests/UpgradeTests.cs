/*
 * Opens the upgrade menu in an empty scene and checks that it offers two different upgrades. The
 * first button must change only the global that choice1 names through upgraded, and the menu then
 * removes itself.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UpgradeTests : Play
{
	[Fact]
	public void TheFirstOfTwoDifferentUpgradesIsAppliedAndTheMenuGoes()
	{
		var menu = new GameObject("upgrade").AddComponent<UpgradeStuff>();
		Engine.Frame();
		var buttons = Drawn("Button");
		Assert.Equal(2, buttons.Length);
		Assert.NotEqual(buttons[0].text, buttons[1].text);
		var fields = typeof(global).GetFields().Where(f => f.IsStatic).ToArray();
		var before = fields.Select(f => f.GetValue(null)).ToArray();

		Click(buttons[0]);

		Assert.Equal(new[] { upgraded[menu.choice1] }, fields.Where((f, i) => !Equals(f.GetValue(null), before[i])).Select(f => f.Name));
		Assert.False(menu);
		Engine.Frame();
		Assert.Empty(Drawn("Button"));
	}
}
