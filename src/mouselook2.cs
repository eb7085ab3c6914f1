/*
 * Steers the view by how far the cursor sits past a central dead zone. Left and right of the zone
 * change this object's yaw, and below and above change the main camera's pitch. Each frame applies
 * one step per axis, so a cursor held off-center keeps turning. setZones converts the dead-zone
 * fractions into pixel margins once, in Start.
 */
using System;
using UnityEngine;

[System.Serializable]
public class mouselook2 : MonoBehaviour
{
    /// <summary>
    /// These are fractions of the screen size; the dead zone spans that fraction of the screen,
    /// centered on the middle.
    /// </summary>
    public float deadZoneX;
    public float deadZoneY;
    public float sensitivityX;
    public float sensitivityY;
    private int dX;
    private int dY;
    private int dX2;
    private int dY2;
    
    public virtual void Start()
    {
        this.setZones();
    }
    
    public virtual void Update()
    {
        var mouse = Input.mousePosition;
        
        // Left of the zone the step is 0.5 + sensitivityX × (zone edge / x), which grows toward
        // the left edge. On an 800 px screen with dX 40, x = 180 gives 0.5 + 2 × sensitivityX
        // degrees.
        if (mouse.x < Screen.width / 2 - this.dX)
        {
            // Divides by mouse.x, taken as at least 1 so a cursor at x = 0 gives the largest step,
            // not an infinite one; the screen halves use integer division.
            float yaw = this.transform.rotation.eulerAngles.y - (0.5f + this.sensitivityX * ((Screen.width / 2 - this.dX) / Mathf.Max(mouse.x, 1)));
            Quaternion rotation = this.transform.rotation;
            Vector3 euler = rotation.eulerAngles;
            euler.y = yaw;
            rotation.eulerAngles = euler;
            this.transform.rotation = rotation;
        }
        // Right of the zone the step uses x / (right zone edge), so it grows only to width /
        // (width/2 + dX). For example, x = 800 with dX 40 gives 0.5 + 1.82 × sensitivityX.
        if (mouse.x > Screen.width / 2 + this.dX)
        {
            float yaw = this.transform.rotation.eulerAngles.y + (0.5f + this.sensitivityX * (mouse.x / (Screen.width / 2 + this.dX)));
            Quaternion rotation = this.transform.rotation;
            Vector3 euler = rotation.eulerAngles;
            euler.y = yaw;
            rotation.eulerAngles = euler;
            this.transform.rotation = rotation;
        }
        if (mouse.y < Screen.height / 2 - this.dY)
        {
            // Moving the cursor below the dead zone increases pitch, which tilts the camera
            // downward. mouse.y is taken as at least 1, as mouse.x above.
            float pitch = Camera.main.transform.rotation.eulerAngles.x + this.sensitivityY * ((Screen.height / 2 - this.dY) / Mathf.Max(mouse.y, 1));
            Quaternion rotation = Camera.main.transform.rotation;
            Vector3 euler = rotation.eulerAngles;
            euler.x = pitch;
            rotation.eulerAngles = euler;
            Camera.main.transform.rotation = rotation;
        }
        // Above the zone the pitch drops by sensitivityY × y / (upper zone edge), which tilts the
        // camera up; the vertical steps have no 0.5 base.
        if (mouse.y > Screen.height / 2 + this.dY)
        {
            float pitch = Camera.main.transform.rotation.eulerAngles.x - this.sensitivityY * (mouse.y / (Screen.height / 2 + this.dY));
            Quaternion rotation = Camera.main.transform.rotation;
            Vector3 euler = rotation.eulerAngles;
            euler.x = pitch;
            rotation.eulerAngles = euler;
            Camera.main.transform.rotation = rotation;
        }
    }
    
    public virtual void setZones()
    {
        // The margins are half the dead zone on each side, in pixels. Width 800 with deadZoneX 0.1
        // gives dX = 40, so cursor x from 360 to 440 causes no turn.
        this.dX = (int)(Screen.width * this.deadZoneX / 2);
        this.dY = (int)(Screen.height * this.deadZoneY / 2);
        this.dX2 = Screen.width / 2 - this.dX;
        this.dY2 = Screen.height / 2 - this.dY;
    }
}
