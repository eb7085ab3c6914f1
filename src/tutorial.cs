/*
 * Shows a timed sequence of control hints once, and only while global.tutorial is true.
 * playTutorial steps counter through the hint indices with one-second blank gaps between them.
 * OnGUI draws the label that matches counter on each pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class tutorial : MonoBehaviour
{
    public int counter;
    public GUIStyle style;
    
    /// <summary>
    /// -2 matches no label, so nothing shows until the coroutine sets a hint.
    /// </summary>
    public tutorial()
    {
        this.counter = -2;
    }
    
    public virtual void Start()
    {
        StartCoroutine(playTutorial());
    }
    
    public virtual void Update()
    {
    }
    
    public virtual System.Collections.IEnumerator playTutorial()
    {
        // Clears the flag first so later runs skip the sequence. The whole sequence takes 36 s
        // (3+1+6+1+5+1+5+1+5+1+7).
        if (global.tutorial)
        {
            global.tutorial = false;
            this.counter = -1;
            yield return new WaitForSeconds(3);
            this.counter = -2;
            yield return new WaitForSeconds(1);
            this.counter = 0;
            yield return new WaitForSeconds(6);
            this.counter = -2;
            yield return new WaitForSeconds(1);
            this.counter = 1;
            yield return new WaitForSeconds(5);
            this.counter = -2;
            yield return new WaitForSeconds(1);
            this.counter = 2;
            yield return new WaitForSeconds(5);
            this.counter = -2;
            yield return new WaitForSeconds(1);
            this.counter = 3;
            yield return new WaitForSeconds(5);
            this.counter = -2;
            yield return new WaitForSeconds(1);
            this.counter = 4;
            yield return new WaitForSeconds(7);
            // 5 matches no label, so the last hint disappears and nothing more is drawn.
            this.counter = 5;
        }
    }
    
    /// <summary>
    /// Only counter values -1 through 4 draw a label, each in the same 400×200 rectangle centered
    /// on screen.
    /// </summary>
    public virtual void OnGUI()
    {
        if (this.counter == -1)
        {
            GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 100, 400, 200), "Use the WASD keys to move around.", this.style);
        }
        
        if (this.counter == 0)
        {
            GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 100, 400, 200), "To kill the shadows, left click your mouse to enable highbeam mode on your flashlight.", this.style);
        }
        
        if (this.counter == 1)
        {
            GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 100, 400, 200), "Charge your flashlight's battery with the 'r' button.", this.style);
        }
        
        if (this.counter == 2)
        {
            GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 100, 400, 200), "Press shift to run.", this.style);
        }
        
        if (this.counter == 3)
        {
            GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 100, 400, 200), "Use the \'Q\' and \'E\' keys to sharply turn left and right.", this.style);
        }
        
        if (this.counter == 4)
        {
            GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 100, 400, 200), "Find and save the blue spirits (by running into them) to complete the level.", this.style);
        }
    }
}
