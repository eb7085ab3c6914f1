/*
 * Runs the player's flashlight and battery bar. Start marks the game as playing, builds a
 * one-pixel translucent green texture for the bar, fills the battery and finds the sibling
 * "lightbeam" and "aggro" transforms. After one second it sets ready, which gates Update. Each
 * frame, holding r switches the light off, recharges the battery and enlarges the aggro area.
 * Pressing Fire1 widens the beam, arms its damage and focuses the light, and releasing it or
 * running dry undoes this.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class flashlight : MonoBehaviour {
	public float firstAngle;
	public bool ready;
	public GUIStyle style;
	public Texture2D texture;
	public bool draining;
	public Transform beamScript;
	public Transform aggroScript;

	public virtual IEnumerator Start () {
		global.playing = true;
		texture = new Texture2D(1,1);
		texture.SetPixel(0,0,new Color(0,1,0,0.35f));
		texture.Apply(false);
		style.normal.background = texture;
		global.batterylife = global.batterylifeMax;
		foreach (Transform child in transform.parent){
			if (child.name == "lightbeam") {
				beamScript = child;
			}
			if (child.name == "aggro") {
				aggroScript = child;
			}
		}
		yield return new WaitForSeconds(1);

		ready = true;
	}

	public virtual void Update () {

		if (ready) {
			if (draining) {
				// At 2 units per frame, a full 100-unit battery empties in 50 frames of beam use.
				global.batterylife = global.batterylife - global.batterylifeDrainSpeed;
				if (global.batterylife < 0) global.batterylife = 0;
			}
			if (Input.GetKey("r")) {
				light.enabled = false;
				// This runs even while draining, so holding r and Fire1 together costs a net 1
				// unit per frame.
				global.batterylife = global.batterylife + global.batteryRegenRate;
				// Recharging grows the aggro scale to 33 × 1.3 = 42.9, compared with 33 × 1 = 33
				// otherwise.
				aggroScript.localScale = new Vector3(global.baseAggro*global.bonusAggro,global.baseAggro*global.bonusAggro,global.baseAggro*global.bonusAggro);
				if (global.batterylife > global.batterylifeMax) global.batterylife = global.batterylifeMax;
			} else {
				light.enabled = true;
				aggroScript.localScale = new Vector3(global.baseAggro*global.aggro,global.baseAggro*global.aggro,global.baseAggro*global.aggro);
			}
			if (Input.GetButtonDown("Fire1") && global.batterylife > 0) {
				draining = true;
				Vector3 beamScale = beamScript.localScale;
				beamScale.x = global.beamWidthOn;
				beamScale.z = global.beamLengthOn;
				beamScript.localScale = beamScale;
				foreach (Transform child in transform.parent){
					if (child.name == "lightbeam") {
						child.gameObject.GetComponent<beamstuff>().damage = 50;
					}
				}
				// firstAngle keeps the normal spot angle for the release branch. The 1.5 boost
				// here and the 0.6666667 factor there return intensity to roughly its start value.
				firstAngle = light.spotAngle;
				light.spotAngle = 50;
				light.intensity = light.intensity*1.5f;
			}
			// The draining check makes this branch run once per press, whether it is triggered by
			// release or by an empty battery.
			if (Input.GetButtonUp("Fire1") || global.batterylife <= 0) if (draining){
				draining = false;
				light.spotAngle = firstAngle;
				light.intensity = light.intensity*0.6666667f;
				Vector3 beamScale = beamScript.localScale;
				beamScale.x = global.beamWidthOff;
				beamScale.z = global.beamLengthOff;
				beamScript.localScale = beamScale;
				foreach (Transform child in transform.parent){
					if (child.name == "lightbeam") {
						child.gameObject.GetComponent<beamstuff>().damage = 0;
					}
				}
			}
		}
	}
	
	public virtual void OnGUI () {
		GUI.backgroundColor = Color.white;
		// Bar width is 200 pixels scaled by charge, so a full 100 gives about 199.98. The 0.01
		// keeps the divisor nonzero.
		GUI.Box(new Rect(20,20,global.batterylife/(global.batterylifeMax+0.01f)*200,30),"Battery",style);
	}
}
