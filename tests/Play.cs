using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new run of the game would: global's first values, no input, no objects.
public abstract class Play
{
	protected Play()
	{
		foreach (var field in typeof(global).GetFields().Where(f => f.IsStatic)) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		typeof(global).TypeInitializer.Invoke(null, null);
		Input.ResetInputAxes();
		Screen.lockCursor = false;
		Application.externalCalls.Clear();
		UnityEngine.Random.InitState(1);
		Engine.scenes["none"] = delegate { };
		Engine.Load("none");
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
}
