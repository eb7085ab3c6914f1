/*
 * Declares two enums: a choice of X, Y or Z axis, and a set of touch and camera control states.
 */
using UnityEngine;

[System.Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z
}

[System.Serializable]
public enum ControlState: int
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers
}
