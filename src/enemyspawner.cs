/*
 * Spawns enemies around the spawner with three independent coroutine loops, one per enemy type,
 * that run while global.playing is true. Each loop waits a random time scaled by the type's global
 * spawn factor, then shrinks the lower bound of that wait by 1.6%, so spawns slowly speed up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class enemyspawner : MonoBehaviour {
	public Transform enemyToSpawn;
	public float s1;
	public float s2;
	public float s3;
	
	/// <summary>
	/// s1 to s3 are the lower bounds of each type's wait; the upper bounds stay fixed at 12 or 15
	/// seconds.
	/// </summary>
	public enemyspawner () {
		this.s1 = 5;
		this.s2 = 7;
		this.s3 = 7;
	}
	
	public virtual IEnumerator Start () {
		// The wait lets flashlight.Start, which sets global.playing, run first. If playing is
		// still false here, each loop ends at once.
		yield return new WaitForSeconds(0.05f);
		StartCoroutine(spawn1());
		StartCoroutine(spawn2());
		StartCoroutine(spawn3());
	}
	
	
	public virtual IEnumerator spawn1 () {
		while (global.playing) {
			yield return new WaitForSeconds(global.redSpawn*Random.Range(s1,12));
			// Starting from 5, s1 drops to about 4.25 after ten red spawns.
			s1 = s1*0.984f;
			spawnEnemy(0);
		}
	}
	
	public virtual IEnumerator spawn2 () {
		while (global.playing) {
			yield return new WaitForSeconds(global.greenSpawn*Random.Range(s2,12));
			s2 = s2*0.984f;
			spawnEnemy(1);
		}
	}
	
	public virtual IEnumerator spawn3 () {
		while (global.playing) {
			yield return new WaitForSeconds(global.blackSpawn*Random.Range(s3,15));
			s3 = s3*0.984f;
			spawnEnemy(2);
		}
	}
	
	public virtual void Update () {
	
	}
	
	public virtual void spawnEnemy (int type) {
		Vector3 pos = transform.position;
		var dir = Random.Range(0,360);
		// tx and tz draw separate integer radii from 20 to 29, so the spawn point lies 20 to 29
		// units away, not on one circle.
		var tx = Mathf.Cos(dir*Mathf.Deg2Rad)*Random.Range(20,30);
		var tz = Mathf.Sin(dir*Mathf.Deg2Rad)*Random.Range(20,30);
		Transform newEnemy = (Transform) Instantiate(enemyToSpawn,new Vector3(pos.x+tx,pos.y,pos.z+tz),Quaternion.identity);
		newEnemy.gameObject.GetComponent<enemyscript>().type = type;
	}
}
