/*
 * Tracks the player's life, stamina sprint, rescue count and fog effects for one night, and
 * reports the outcome through global.postGame. Start scales the scene fog by difficulty and fills
 * life, stamina and the rescue target from the globals NewGame wrote. It also spawns the spirits.
 * Update turns key input into quick turns and into sprint speed on the CharacterMotor, while the
 * trigger handlers count enemy hits, rescued spirits and border zones. OnGUI draws the life boxes,
 * the rescue count, a stamina bar and the border warning.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class player : MonoBehaviour
{
    public bool lightOn;
    public GUIStyle style4;
    public GUIStyle style3;
    public GUIStyle style2;
    public GUIStyle style;
    public Texture2D texture;
    public Texture2D texture2;
    public bool draining;
    public Transform beamScript;
    public int life;
    public AudioClip playerHitSount;
    public Transform spiritToMake;
    /// <summary>
    /// Spirits still to collect this night; reaching 0 ends the night as a win.
    /// </summary>
    public int spiritsRemaining;
    public float energy;
    public bool inBorder;
    /// <summary>
    /// Fog density saved on entering the first border zone and restored when the last one is left.
    /// </summary>
    public float pre;
    /// <summary>
    /// True during the 3 s lockout that blockRun starts once stamina runs out.
    /// </summary>
    public bool noRun;
    public Color preColor;
    /// <summary>
    /// Number of enemy-hit flashes still running; only the first one saves the fog color.
    /// </summary>
    public int flashes;
    /// <summary>
    /// Number of border triggers the player is inside, so overlapping zones add fog only once.
    /// </summary>
    public int borders;
    
    public virtual void Start()
    {
        // Multiplies the scene's density, so fog 1.1 on hard makes the fog 10% denser.
        RenderSettings.fogDensity = RenderSettings.fogDensity * global.fog;
        // A 1×1 red texture at quarter opacity, used as the background of the life boxes; the blue
        // one below fills the stamina bar.
        this.texture = new Texture2D(1, 1);
        this.texture.SetPixel(0, 0, new Color(1, 0, 0, 0.25f));
        this.texture.Apply(false);
        this.style.normal.background = this.texture;
        global.energy = global.energyMax;
        this.texture2 = new Texture2D(1, 1);
        this.texture2.SetPixel(0, 0, new Color(0, 0, 1, 0.25f));
        this.texture2.Apply(false);
        this.style4.normal.background = this.texture2;
        this.life = global.maxLife;
        this.spiritsRemaining = global.numSpiritsToRescue;

        // Spirits spawn at the origin, and spiritscript.Start then moves each one to a random
        // point in the play area.
        for (int i = 0; i < global.numSpiritsToMake; i++)
        {
            UnityEngine.Object.Instantiate(this.spiritToMake, new Vector3(0, 0, 0), Quaternion.identity);
        }
    }
    
    public virtual void Update()
    {
        if (Screen.lockCursor == false)
        {
            // A left click locks the cursor again whenever it has been released.
            if (Input.GetMouseButtonDown(0))
            {
                Screen.lockCursor = true;
            }
        }
        
        if (Input.GetKeyDown("q"))
        {
            iTween.RotateAdd(this.gameObject, new Vector3(0, -90, 0), 0.5f);
        }
        
        if (Input.GetKeyDown("e"))
        {
            iTween.RotateAdd(this.gameObject, new Vector3(0, 90, 0), 0.5f);
        }
        
        // Sprinting drains energyDrainSpeed per frame, so from 80 with drain 3 it lasts 27 frames.
        // Energy can end below zero: 2 − 3 = −1. While noRun is set and shift is held with energy
        // left, neither branch changes speed or energy.
        if (Input.GetKey(KeyCode.LeftShift) && !(global.energy <= 0))
        {
            if (this.noRun != true)
            {
                this.gameObject.GetComponent<CharacterMotor>().movement.maxForwardSpeed = global.sprintSpeed;
                global.energy = global.energy - global.energyDrainSpeed;
            }
        }
        else
        {
            // Reaching zero stamina blocks sprint for 3 s through blockRun; the noRun check keeps
            // the lockout from being restarted each frame.
            if (this.noRun != true)
            if (!(global.energy > 0))
            {
                StartCoroutine(blockRun());
            }
            
            // Recovers energyRecharge per frame, capped at energyMax, so refilling from 0 takes
            // about 80 frames with the NewGame values.
            this.gameObject.GetComponent<CharacterMotor>().movement.maxForwardSpeed = global.normalSpeed;
            global.energy = global.energy + global.energyRecharge;
            if (global.energy > global.energyMax)
            {
                global.energy = global.energyMax;
            }
        }
    }
    
    /// <summary>
    /// Sprint stays blocked for the full 3 s even though the else branch keeps refilling stamina in
    /// the meantime.
    /// </summary>
    public virtual System.Collections.IEnumerator blockRun()
    {
        this.noRun = true;
        yield return new WaitForSeconds(3);
        this.noRun = false;
        
    }
    
    public virtual void OnGUI()
    {
        GUI.Label(new Rect(Screen.width - 300, 10, 100, 60), "Life:", this.style2);

        for (int i = 0; i < this.life; i++)
        {
            // Draws one box per remaining life, 40 px apart.
            GUI.Box(new Rect(Screen.width - 240 + i * 40, 10, 30, 20), "", this.style);
        }
        GUI.Label(new Rect(20, Screen.height - 50, 300, 100), "Spirits remaining: " + this.spiritsRemaining, this.style3);
        // The width is energy / (energyMax + 0.01) × 200 px, so 40 of 80 gives about 100 px. The
        // 0.01 keeps an energyMax of 0 from causing division by zero.
        GUI.Box(new Rect(20, 60, global.energy / (global.energyMax + 0.01f) * 200, 30), "Stamina", this.style4);
        if (this.inBorder == true)
        {
            GUI.Label(new Rect(Screen.width / 2 - 275, Screen.height / 2 - 50, 600, 100), "The fog is too dense here, turn back! ", this.style3);
        }
    }
    
    /// <summary>
    /// Written as a coroutine so the red fog flash can wait 0.05 s inside the handler. Enemies and
    /// spirits are destroyed on contact, and the border check after both branches runs for every
    /// collider.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("enemy"))
        {
            UnityEngine.Object.Destroy(other.gameObject);
            this.audio.PlayOneShot(this.playerHitSount);
            this.life--;
            // A hit during another's flash keeps the color from before the first flash.
            if (this.flashes++ == 0)
            {
                this.preColor = RenderSettings.fogColor;
            }
            
            RenderSettings.fogColor = Color.red;
            yield return new WaitForSeconds(0.05f);
            this.flashes--;
            RenderSettings.fogColor = this.preColor;
            // Checked with <= 0, as two hits within the flash take life below zero; postGame 2
            // marks a loss.
            if (this.life <= 0)
            {
                UnityEngine.Object.Destroy(this.gameObject);
                global.postGame = 2;
            }
        }
        else
        {
            if (other.gameObject.CompareTag("spirit"))
            {
                UnityEngine.Object.Destroy(other.gameObject);
                this.spiritsRemaining--;
                // The last spirit collected wins the night and advances currentNight. Once
                // currentNight passes numNights, for example 7 > 6 on easy, the whole game is
                // complete.
                if (this.spiritsRemaining == 0)
                {
                    UnityEngine.Object.Destroy(this.gameObject);
                    global.postGame = 1;
                    global.currentNight++;
                    if (global.currentNight > global.numNights)
                    {
                        SubmitGameWin();
                    }
                }
            }
        }
        if (other.gameObject.CompareTag("border"))
        {
            // Stores the density before adding 0.7 so OnTriggerExit can restore it; where two
            // borders overlap, only the first adds it.
            if (this.borders++ == 0)
            {
                this.pre = RenderSettings.fogDensity;
                RenderSettings.fogDensity += 0.7f;
            }
            this.inBorder = true;
        }
        
    }
    
    /// <summary>
    /// Reports completion for the chosen tier and for every easier tier, each with value 1, through
    /// the Kongregate component on the object tagged kong.
    /// </summary>
    public virtual void SubmitGameWin()
    {
        if (global.difficulty == 0)
        {
            GameObject.FindWithTag("kong").GetComponent<Kongregate>().makeCall("gameCompleteEasy", 1);
        }
        
        if (global.difficulty == 1)
        {
            GameObject.FindWithTag("kong").GetComponent<Kongregate>().makeCall("gameCompleteEasy", 1);
            GameObject.FindWithTag("kong").GetComponent<Kongregate>().makeCall("gameCompleteMedium", 1);
        }
        
        if (global.difficulty == 2)
        {
            GameObject.FindWithTag("kong").GetComponent<Kongregate>().makeCall("gameCompleteEasy", 1);
            GameObject.FindWithTag("kong").GetComponent<Kongregate>().makeCall("gameCompleteMedium", 1);
            GameObject.FindWithTag("kong").GetComponent<Kongregate>().makeCall("gameCompleteHard", 1);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        // Restores the saved density only when the count of entered borders returns to 0.
        if (other.gameObject.CompareTag("border") && --this.borders == 0)
        {
            RenderSettings.fogDensity = this.pre;
            this.inBorder = false;
        }
    }
}
