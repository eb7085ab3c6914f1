/*
 * Moves a spirit toward a random point in the play area and picks a new point each time it reaches
 * the current one. It also draws a vertical line above itself. The waypoint object created in
 * Start is reused for every later target.
 */
using System;
using UnityEngine;

[System.Serializable]
public class spiritscript : MonoBehaviour
{
    public LineRenderer line;
    public Transform waypoint;
    public Transform createdWaypoint;
    public float speed;

    public virtual void Start()
    {
        this.speed = global.spiritMoveSpeed;
        this.renderer.material.color = new Color(0, 1, 1, 0.5f);
        // Picks a random point in the area centered on startingX/startingZ at height 1; areaX 40,
        // for example, gives x within 20 of startingX.
        this.transform.position = new Vector3(global.startingX + UnityEngine.Random.Range(global.areaX / -2, global.areaX / 2), 1, global.startingZ + UnityEngine.Random.Range(global.areaZ / -2, global.areaZ / 2));
        this.createdWaypoint = (Transform)UnityEngine.Object.Instantiate(this.waypoint, new Vector3(global.startingX + UnityEngine.Random.Range(global.areaX / -2, global.areaX / 2), 1, global.startingZ + UnityEngine.Random.Range(global.areaZ / -2, global.areaZ / 2)), Quaternion.identity);
        this.transform.LookAt(this.createdWaypoint);
    }
    
    public virtual void Update()
    {
        // Moves spiritMove × speed units per frame, which is 0.9 × 0.2 = 0.18 with the NewGame
        // settings.
        this.transform.position = this.transform.position + global.spiritMove * this.speed * this.transform.forward;
        this.line.SetPosition(0, this.transform.position);
        this.line.SetPosition(1, new Vector3(this.transform.position.x, this.transform.position.y + 10, this.transform.position.z));
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        // Only its own waypoint counts, so a spirit ignores the waypoints of other spirits.
        if (other.transform == this.createdWaypoint)
        {
            this.createdWaypoint.position = new Vector3(global.startingX + UnityEngine.Random.Range(global.areaX / -2, global.areaX / 2), 1, global.startingZ + UnityEngine.Random.Range(global.areaZ / -2, global.areaZ / 2));
            this.transform.LookAt(this.createdWaypoint);
        }
    }
}
