// Stand-in for the Standard Assets character motor with its first-person input: each frame it moves its object by
// w/a/s/d, along the object's yaw, at movement.maxForwardSpeed units a second.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public CharacterMotorMovement movement = new CharacterMotorMovement();

	public void Update()
	{
		float right = (Input.GetKey("d") ? 1 : 0) - (Input.GetKey("a") ? 1 : 0);
		float ahead = (Input.GetKey("w") ? 1 : 0) - (Input.GetKey("s") ? 1 : 0);
		if (right == 0 && ahead == 0) return;
		float yaw = transform.rotation.eulerAngles.y * Mathf.Deg2Rad;
		float distance = movement.maxForwardSpeed * Time.deltaTime / System.MathF.Sqrt(right * right + ahead * ahead);
		Vector3 way = new Vector3(ahead * Mathf.Sin(yaw) + right * Mathf.Cos(yaw), 0, ahead * Mathf.Cos(yaw) - right * Mathf.Sin(yaw));
		transform.position = transform.position + way * distance;
	}
}

[System.Serializable]
public class CharacterMotorMovement
{
	public float maxForwardSpeed = 3;
}
