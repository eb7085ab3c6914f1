/*
 * Tracks enemies inside this trigger and tints the fog redder as more gather. Update keeps the
 * object on its parent, and every 20 frames it prunes destroyed enemies and refreshes the colour.
 * Enter and exit events add, remove and retarget type 0 enemies, and point untargeted type 2
 * enemies at the parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class aggroscript : MonoBehaviour {
public List<Transform> enemies = new List<Transform>(); 
public int counter = 0;

public void Start () {
     
 }
public void checkEnemiesAlive()
 {
 	// Marks destroyed entries first, then removes them from the end so earlier indices stay valid
 	// while the list shrinks.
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
 public void Update () {
transform.position = transform.parent.position;
counter+=1;
	if(counter == 20){
		checkEnemiesAlive();
		// Red rises 0.05 per tracked enemy, e.g. 4 enemies give red 0.2 with blue 0.1.
		RenderSettings.fogColor = new Color(.05f*enemies.Count, 0, .1f);
		counter = 0;	
		}
 }

 public void OnTriggerEnter(Collider other) {

 	if(other.gameObject.CompareTag("enemy")){
 		if(other.gameObject.GetComponent<enemyscript>().type == 0)
 		{
		Debug.Log("enemy looking for you!");
		enemies.Add(other.transform);
		RenderSettings.fogColor = new Color(.05f*enemies.Count, 0, .1f);
		other.gameObject.GetComponent<enemyscript>().target = transform.parent;
		}
		if(other.gameObject.GetComponent<enemyscript>().type == 2 && other.gameObject.GetComponent<enemyscript>().target == null)
 		{
		other.gameObject.GetComponent<enemyscript>().target = transform.parent;
		other.gameObject.GetComponent<enemyscript>().StartCoroutine(other.gameObject.GetComponent<enemyscript>().teleport());
		}
		}

 }
  public void OnTriggerExit(Collider other) {
  	if(other.gameObject.CompareTag("enemy")){
  		if(other.gameObject.GetComponent<enemyscript>().type == 0)
 		{
  		other.gameObject.GetComponent<enemyscript>().target = null;
		enemies.Remove(other.transform);
		RenderSettings.fogColor = new Color(.05f*enemies.Count, 0, .1f);
  			}
  		}
 	}
}
