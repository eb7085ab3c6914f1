// Stand-in for iTween, the tweening library: a tween is a component on its object that moves or turns it evenly
// over the time, then removes itself.
using UnityEngine;

public class iTween : MonoBehaviour
{
	public bool turns;
	public Vector3 change;
	public float time;
	public float elapsed;

	static void Add(GameObject target, bool turns, Vector3 change, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.turns = turns;
		tween.change = change;
		tween.time = time;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Add(target, false, position - target.transform.position, time);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		Add(target, true, rotation - target.transform.rotation.eulerAngles, time);
	}

	public static void RotateAdd(GameObject target, Vector3 amount, float time)
	{
		Add(target, true, amount, time);
	}

	public void Update()
	{
		float step = System.Math.Min(Time.deltaTime, time - elapsed);
		elapsed += step;
		Vector3 part = change * (step / time);
		if (turns) transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles + part);
		else transform.position = transform.position + part;
		if (elapsed >= time) Destroy(this);
	}
}
