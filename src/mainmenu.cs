/*
 * Runs the title menu as a small state machine held in location. State 0 waits for a click on the
 * centered button, -1 covers the move-and-turn transition, 1 offers three difficulty buttons, and
 * 2 starts an upgrade-then-difficulty sequence. Start takes the first state from
 * global.startingMenuLoc, and OnGUI reads location on every GUI pass to decide what to draw or
 * which coroutine to start. Picking a difficulty fills the shared global game settings through
 * NewGame and then loads the start scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class mainmenu : MonoBehaviour
{
    /// <summary>
    /// The t fields are prefabs and the c fields hold the live copies made from them; c1, c6 and c7
    /// are the copies later destroyed.
    /// </summary>
    public GUIText t1;
    public GUIText t2;
    public GUIText t3;
    public GUIText t4;
    public GUIText t5;
    public GUIText t6;
    public GUIText t7;
    public GUIText t8;
    public GUIText c1;
    public GUIText c2;
    public GUIText c3;
    public GUIText c4;
    public GUIText c5;
    public GUIText c6;
    public GUIText c7;
    public GUIText c8;
    /// <summary>
    /// State read by OnGUI: 0 title, -1 transition, 1 difficulty choice; 2 starts the upgrade
    /// sequence, which moves it to 3 and leaves it there.
    /// </summary>
    public int location;
    public Transform upgrade;
    public Transform difficulty;
    
    public virtual void Start()
    {
        // firstLoad only ever moves from 0 to 1 here; later loads leave it unchanged.
        if (global.firstLoad == 0)
        {
            global.firstLoad = global.firstLoad + 1;
        }
        this.location = global.startingMenuLoc;
        // Clears the outcome of a previous night, which player sets to 1 for a win and 2 for a
        // loss.
        global.postGame = 0;
        // Only the title state creates its texts here; for the other states, texts are created by
        // the coroutines that OnGUI starts.
        if (this.location != 0) return;
        
        this.c1 = (GUIText)UnityEngine.Object.Instantiate(this.t1);
        this.c6 = (GUIText)UnityEngine.Object.Instantiate(this.t6);
    }
    
    public virtual void Update()
    {
    }
    
    /// <summary>
    /// Raises location from 2 to 3 before its first yield, so OnGUI, which starts this coroutine
    /// whenever location is 2, launches it only once. It then spawns the upgrade object and shows
    /// t7. Every 0.05 s it checks whether that object has been destroyed, since a destroyed Unity
    /// object compares equal to null. After that it removes t7's copy and hands over to setLoc4.
    /// </summary>
    public virtual System.Collections.IEnumerator setLoc3()
    {
        this.location = this.location + 1;
        Transform moveOn = (Transform)UnityEngine.Object.Instantiate(this.upgrade, this.transform.position, Quaternion.identity);
        this.c7 = (GUIText)UnityEngine.Object.Instantiate(this.t7);
        while (moveOn != null)
        {
            yield return new WaitForSeconds(0.05f);
        }
        UnityEngine.Object.Destroy(this.c7);
        this.setLoc4();
    }
    
    /// <summary>
    /// Last step of the upgrade sequence: spawns the difficulty object at the menu's position and
    /// shows t8, leaving location at 3.
    /// </summary>
    public virtual void setLoc4()
    {
        UnityEngine.Object.Instantiate(this.difficulty, this.transform.position, Quaternion.identity);
        this.c8 = (GUIText)UnityEngine.Object.Instantiate(this.t8);
    }
    
    /// <summary>
    /// Moves 5 units forward and turns 90° about y over 2.5 s through iTween. After only 1.7 s it
    /// reveals the four texts and sets location to 1, so the buttons appear before the motion ends.
    /// </summary>
    public virtual System.Collections.IEnumerator setLoc2()
    {
        iTween.MoveTo(gameObject, transform.position + transform.forward * 5, 2.5f);
        iTween.RotateTo(gameObject, transform.rotation.eulerAngles + new Vector3(0, 90, 0), 2.5f);
        yield return new WaitForSeconds(1.7f);
        this.c2 = (GUIText)UnityEngine.Object.Instantiate(this.t2);
        this.c3 = (GUIText)UnityEngine.Object.Instantiate(this.t3);
        this.c4 = (GUIText)UnityEngine.Object.Instantiate(this.t4);
        this.c5 = (GUIText)UnityEngine.Object.Instantiate(this.t5);
        this.location = 1;
    }
    
    public virtual void OnGUI()
    {
        if (location == 2) StartCoroutine(setLoc3());
        if (location == 0)
        {
            // A 130×50 button with no caption, centered by offsetting half its size (65 and 25).
            if (GUI.Button(new Rect(Screen.width / 2 - 65, Screen.height / 2 - 25, 130, 50), ""))
            {
                UnityEngine.Object.Destroy(c1);
                UnityEngine.Object.Destroy(c6);
                // Set to -1 at once, so neither this button nor the difficulty buttons are drawn
                // while setLoc2 runs.
                this.location = -1;
                StartCoroutine(setLoc2());
            }
        }
        
        if (location == 1)
        {
            // Three stacked buttons 110 px apart pick difficulty 0, 1 or 2. Each button sets
            // global.difficulty before calling NewGame, because NewGame reads it.
            if (GUI.Button(new Rect(Screen.width / 2 - 65, 220, 130, 50), ""))
            {
                global.difficulty = 0;
                NewGame();
                Application.LoadLevel("start");
            }

            if (GUI.Button(new Rect(Screen.width / 2 - 65, 330, 130, 50), ""))
            {
                global.difficulty = 1;
                NewGame();
                Application.LoadLevel("start");
            }

            if (GUI.Button(new Rect(Screen.width / 2 - 65, 440, 130, 50), ""))
            {
                global.difficulty = 2;
                NewGame();
                Application.LoadLevel("start");
            }
        }
    }
    
    /// <summary>
    /// Resets play to night 1 and writes the settings that player and spiritscript read. The three
    /// tiers differ only in night count (6, 8, 10), spirits spawned (4, 5, 6) and spirits to rescue
    /// (2, 3, 4), plus light damage 1.05 on medium and fog 1.1 on hard. For a difficulty outside
    /// 0–2, only currentNight is reset and every other value stays as it was.
    /// </summary>
    public virtual void NewGame()
    {
        global.currentNight = 1;

        if (global.difficulty == 0)
        {
            global.numNights = 6;
            global.redSpawn = 1;
            global.greenSpawn = 1;
            global.blackSpawn = 1;
            global.redHP = 1;
            global.greenHP = 1;
            global.blackHP = 1;
            global.redMove = 1;
            global.evade = 1;
            global.blackTeleport = 11;
            global.greenAttackRate = 1;
            global.spiritMove = 0.9f;
            global.fog = 1;
            global.lightDamage = 1;
            global.batterylifeMax = 80;
            global.batterylifeDrainSpeed = 2;
            global.batteryRegenRate = 1;
            global.beamLengthOn = 25;
            global.beamLengthOff = 18;
            global.beamWidthOn = 3;
            global.beamWidthOff = 2;
            global.maxLife = 3;
            global.numSpiritsToMake = 4;
            global.numSpiritsToRescue = 2;
            global.spiritMoveSpeed = 0.2f;
            global.sprintSpeed = 10;
            global.normalSpeed = 6;
            global.energyMax = 80;
            global.energyDrainSpeed = 3;
            global.energyRecharge = 1;
        }

        if (global.difficulty == 1)
        {
            global.numNights = 8;
            global.redSpawn = 1;
            global.greenSpawn = 1;
            global.blackSpawn = 1;
            global.redHP = 1;
            global.greenHP = 1;
            global.blackHP = 1;
            global.redMove = 1;
            global.evade = 1;
            global.blackTeleport = 11;
            global.greenAttackRate = 1;
            global.spiritMove = 0.9f;
            global.fog = 1;
            global.lightDamage = 1.05f;
            global.batterylifeMax = 80;
            global.batterylifeDrainSpeed = 2;
            global.batteryRegenRate = 1;
            global.beamLengthOn = 25;
            global.beamLengthOff = 18;
            global.beamWidthOn = 3;
            global.beamWidthOff = 2;
            global.maxLife = 3;
            global.numSpiritsToMake = 5;
            global.numSpiritsToRescue = 3;
            global.spiritMoveSpeed = 0.2f;
            global.sprintSpeed = 10;
            global.normalSpeed = 6;
            global.energyMax = 80;
            global.energyDrainSpeed = 3;
            global.energyRecharge = 1;
        }
        
        if (global.difficulty == 2)
        {
            global.numNights = 10;
            global.redSpawn = 1;
            global.greenSpawn = 1;
            global.blackSpawn = 1;
            global.redHP = 1;
            global.greenHP = 1;
            global.blackHP = 1;
            global.redMove = 1;
            global.evade = 1;
            global.blackTeleport = 11;
            global.greenAttackRate = 1;
            global.spiritMove = 0.9f;
            global.fog = 1.1f;
            global.lightDamage = 1;
            global.batterylifeMax = 80;
            global.batterylifeDrainSpeed = 2;
            global.batteryRegenRate = 1;
            global.beamLengthOn = 25;
            global.beamLengthOff = 18;
            global.beamWidthOn = 3;
            global.beamWidthOff = 2;
            global.maxLife = 3;
            global.numSpiritsToMake = 6;
            global.numSpiritsToRescue = 4;
            global.spiritMoveSpeed = 0.2f;
            global.sprintSpeed = 10;
            global.normalSpeed = 6;
            global.energyMax = 80;
            global.energyDrainSpeed = 3;
            global.energyRecharge = 1;
        }
    }
}
