/*
 * Runs one enemy. After a short delay it places a wandering waypoint, then sets its colour, speed
 * and hit points from its type and the tuning values in global; types 1 and 2 also start the Lunge
 * loop. Update drifts the enemy forward while it has no target, calls die once hp drops below
 * zero, and runs Move for type 0. Slide, Lunge and OnFlash each turn the enemy sideways relative
 * to the target and step it forward in short timed hops. Slide and Lunge share the sliding flag,
 * so only one of their hop sequences runs at a time and Move pauses meanwhile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class enemyscript : MonoBehaviour {
	public Transform target;
	public float speed;
	public float hp;
	public int type;
	public bool sliding;
	public AudioClip growl1;
	public Transform spiritDeath;
	public Transform waypoint;
	public Transform createdWaypoint;
	/// <summary>
	/// The 0.05 second wait lets enemyspawner.spawnEnemy assign type, which it does right after
	/// Instantiate, before the type checks below read it.
	/// </summary>
	public virtual IEnumerator Start () {
		yield return new WaitForSeconds (0.05f);
		// Integer Random.Range gives offsets from -10 to 9, so the waypoint lands within about ten
		// units in x and z, at height 1.
		createdWaypoint = (Transform) Instantiate(waypoint,new Vector3(transform.position.x+Random.Range(-10,10),1,transform.position.z+Random.Range(-10,10)),Quaternion.identity);
		transform.LookAt(createdWaypoint);
		
		if (type == 0) {
			renderer.material.color = new Color(Random.Range(0,0.2f),0,0,Random.Range(0.8f,1));
			// speed is the distance per frame used by Move, so with redMove 1 a red enemy closes
			// 0.05 to 0.075 units each frame.
			speed = global.redMove*Random.Range(0.05f,0.075f);
			// Base hit points are 125 for red, 175 for green and 400 for black, each scaled by its
			// global factor.
			hp = global.redHP*125;
		}
		if (type == 1) {
			renderer.material.color = new Color(0,Random.Range(0,0.3f),0,Random.Range(0.8f,1));
			speed = Random.Range(0.1f,0.3f);
			hp = global.greenHP*175;
			StartCoroutine(Lunge());
		}
		if (type == 2) {
			renderer.material.color = new Color(0,0,0,1);
			speed = Random.Range(0.1f,0.3f);
			hp = global.blackHP*400;
			StartCoroutine(Lunge());
		}
	}
	
	
	
	/// <summary>
	/// Lowers audio.volume to 80% around the PlayOneShot call, then restores the saved value; any t
	/// other than 0 plays nothing.
	/// </summary>
	public virtual void playGrowl(int t){
		if (t == 0) {
			float vol = audio.volume;
			audio.volume = audio.volume*0.8f;
			audio.PlayOneShot(growl1);
			audio.volume = vol;
		}
	}
	
	
	public virtual void Update () {
		// With no target the enemy drifts 0.1 units per frame along its facing, which Start and
		// OnTriggerEnter point at the waypoint.
		if (!target) transform.position = transform.position + 0.1f*transform.forward;
		// Only negative hp kills, so an enemy at exactly 0 survives.
		if (hp < 0) die ();
		// Only type 0 chases every frame. Types 1 and 2 move in the bursts of Lunge, and any slide
		// pauses the chase.
		if (type == 0 && !sliding) Move ();
	}
	
	public virtual IEnumerator Slide () {
		if (target && !sliding) {
			if (type == 0 || type == 1) {
				// This uses the float overload, so roll lies in [0, evade). With evade 1 about 30%
				// of calls slide, and a larger evade lowers the chance.
				var roll = Random.Range(0,global.evade);
				if (roll < 0.3f) {
					sliding = true;
					transform.LookAt(target);
					var side = Random.Range(0,2);
					if (side == 0) {
						Vector3 angles = transform.rotation.eulerAngles;
						angles.y = angles.y + 90;
						transform.rotation = Quaternion.Euler(angles);
					} else {
						Vector3 angles = transform.rotation.eulerAngles;
						angles.y = angles.y - 90;
						transform.rotation = Quaternion.Euler(angles);
					}
					// Three hops of 1.2 units, 0.04 s apart, move the enemy 3.6 units to the side
					// of the target.
					for (var i = 0; i < 3; i++) {
						transform.position = transform.position + transform.forward*1.2f;
						yield return new WaitForSeconds(0.04f);
					}
					sliding = false;
				}
			}
            
			
		}
	}
	public virtual IEnumerator teleport () {
		Vector3 pos = target.transform.position;
		float dir = target.rotation.eulerAngles.y;
		// Puts the enemy 15 units from the target along the target's facing, using sin for x and
		// cos for z to match Unity's yaw.
		Vector3 newPos = pos + new Vector3(15*Mathf.Sin(dir*Mathf.Deg2Rad),0,15*Mathf.Cos(dir*Mathf.Deg2Rad));
		transform.position = newPos;
		yield return new WaitForSeconds(Random.Range(0.6f,1.0f));
		
		for (var i = 1; i < global.blackTeleport; i++) {
			pos = target.transform.position;
			dir = target.rotation.eulerAngles.y + Random.Range(-20,20);
			// 15/global.blackTeleport is integer division. With blackTeleport 11 the step is 1, so
			// the ten later jumps use radii from 14 down to 5, each with up to 20 degrees of
			// spread.
			newPos = pos + new Vector3((15-15/global.blackTeleport*i)*Mathf.Sin(dir*Mathf.Deg2Rad),0,(15-15/global.blackTeleport*i)*Mathf.Cos(dir*Mathf.Deg2Rad));
			transform.position = newPos;
			yield return new WaitForSeconds(Random.Range(1,1.25f));
		}
	}
	
	/// <summary>
	/// Works like Slide but always runs and ignores sliding; five hops cover 6 units.
	/// </summary>
	public virtual IEnumerator OnFlash () {
		transform.LookAt(target);
		Debug.Log("what");
		var side = Random.Range(0,2);
		if (side == 0) {
			Vector3 angles = transform.rotation.eulerAngles;
			angles.y = angles.y + 90;
			transform.rotation = Quaternion.Euler(angles);
		} else {
			Vector3 angles = transform.rotation.eulerAngles;
			angles.y = angles.y - 90;
			transform.rotation = Quaternion.Euler(angles);
		}
		for (var i = 0; i < 5; i++) {
			transform.position = transform.position + transform.forward*1.2f;
			yield return new WaitForSeconds(0.04f);
		}
	}
	
	public virtual void die () {
		Instantiate (spiritDeath,transform.position,Quaternion.identity);
		Destroy(gameObject);
	}
	
	public virtual void Move () {
		if (target) {
			transform.LookAt(target);
			transform.position = transform.position + transform.forward*speed;
		}
	}
	
	
	
	public virtual IEnumerator Lunge () {
		while (gameObject) {
			// Integer Random.Range(2,5) yields 2, 3 or 4, so the pause between lunges is two to
			// four times greenAttackRate seconds.
			yield return new WaitForSeconds(global.greenAttackRate*Random.Range(2,5));
			if (target && !sliding) {
				sliding=true;
				transform.LookAt(target);
				var side = Random.Range(0,2);
				if (side == 0) {
					Vector3 angles = transform.rotation.eulerAngles;
					// The sideways turn is 30 to 44 degrees, and four hops of 1.2 units then carry
					// the enemy 4.8 units on a slanted approach.
					angles.y = angles.y + Random.Range(30,45);
					transform.rotation = Quaternion.Euler(angles);
				} else {
					Vector3 angles = transform.rotation.eulerAngles;
					angles.y = angles.y - Random.Range(30,45);
					transform.rotation = Quaternion.Euler(angles);
				}
						
				for (var i = 0; i < 4; i++) {
					transform.position = transform.position + transform.forward*1.2f;
					yield return new WaitForSeconds(0.04f);
				}
				sliding = false;
			}
				
			
		}
	}
		
	/// <summary>
	/// Reaching its own waypoint moves that waypoint up to ten units and turns the enemy toward it,
	/// which keeps untargeted enemies wandering.
	/// </summary>
	public virtual void OnTriggerEnter (Collider other) {
		if (other.transform == createdWaypoint) {
			createdWaypoint.position = createdWaypoint.position + new Vector3(Random.Range(-10,10),0,Random.Range(-10,10));
			transform.LookAt(createdWaypoint);
		}
	}
}
