/*
 * Keeps a beam volume in front of its parent and damages each enemy inside it every frame. Start
 * sets the beam's width and length from the global off values and finds the sibling named Sphere,
 * whose light decides whether type 1 enemies react. Update places and turns the beam, then attack
 * prunes destroyed entries and subtracts global.lightDamage times damage from each tracked enemy's
 * hp. Trigger events keep the list in step.
 */
using UnityEngine;
using System.Collections.Generic;

public class beamstuff : MonoBehaviour {
public List<Transform> enemies = new List<Transform>(); 
public float damage = 0.0f;
public Transform flashScript;
public void Start () {
Vector3 scale = transform.localScale;
scale.x = global.beamWidthOff;
transform.localScale = scale;
scale = transform.localScale;
scale.z = global.beamLengthOff;
transform.localScale = scale;
foreach (Transform child in transform.parent)
			{ 
            if(child.name == "Sphere") { flashScript = child; }
            }
}

 public void Update () {
// Shifts the beam half its length along the parent's facing so one end sits at the parent; e.g.
// facing 90 degrees with length 4 puts the centre 2 units along +x.
float offsetX = (Mathf.Sin( transform.parent.rotation.eulerAngles.y * Mathf.Deg2Rad)) * (transform.localScale.z/2);
float offsetZ = (Mathf.Cos( transform.parent.rotation.eulerAngles.y *Mathf.Deg2Rad)) * (transform.localScale.z/2);
 transform.position = new Vector3(transform.parent.position.x + offsetX, transform.parent.position.y, transform.parent.position.z + offsetZ);

			Quaternion q = transform.rotation;
			Vector3 angles = q.eulerAngles;
 			angles.y = transform.parent.rotation.eulerAngles.y;
			q.eulerAngles = angles;
			transform.rotation = q;
 attack();
         } 

public void checkEnemiesAlive()
 {
 	int[] check = new int[enemies.Count];
 	for(int i=0;i<enemies.Count;i++)
 	{
	if(enemies[i] == null)
 		{
 		check[i] = 1;
 		}
 	else
 		{
 		check[i] = 0;
 		}
 	}
 	for(int j=enemies.Count-1;j>=0;j--)
 	{
		if(check[j] == 1)
		{
		enemies.RemoveAt(j);
		}
 	}
 }
   public void attack(){
   checkEnemiesAlive();
   	    for(int i=0; i<enemies.Count; i++)
   	    {
   	    if(enemies[i] != null)
   	     	{
   	     		enemies[i].gameObject.GetComponent<enemyscript>().hp -= (global.lightDamage*damage);
				
   	    		}
 			}
 	}
   public void OnTriggerEnter(Collider other) {
if(other.gameObject.CompareTag("enemy")){
				other.gameObject.GetComponent<enemyscript>().StartCoroutine(other.gameObject.GetComponent<enemyscript>().Slide());
				enemies.Add(other.transform);
				if(other.gameObject.GetComponent<enemyscript>().type == 1 && flashScript.light.enabled){
				// Only a type 1 enemy that had no target before this hit starts OnFlash and
				// growls; one that already has a target is just retargeted.
				bool noTarget = false;
				if(other.gameObject.GetComponent<enemyscript>().target == null){noTarget = true;}
				other.gameObject.GetComponent<enemyscript>().target = transform.parent;
				if(noTarget)
				{other.gameObject.GetComponent<enemyscript>().StartCoroutine(other.gameObject.GetComponent<enemyscript>().OnFlash());
			      other.gameObject.GetComponent<enemyscript>().playGrowl(0);}}
			}
 }
  public void OnTriggerExit(Collider other){
	if(other.gameObject.CompareTag("enemy")){
	enemies.Remove(other.transform);
}

}
}
