/*
 * Controls the player during a run. At start it picks the character model and one of three course
 * sets, then starts the run after a fixed delay. Collisions and triggers handle pickups, hurdle
 * hits and level end. Speed changes go through the hoMove component on the parent transform, and
 * Update drains the power-up bars each frame, restoring base speed when the boost bar empties.
 * Hurdle hits count upward; after three, a delayed call sets the game-over flag of SimpleGUI or
 * GUIBeach, depending on the scene. Coins are written straight to PlayerPrefs TotalCoins, which
 * Update reads back for both coin labels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class playerControl : MonoBehaviour
{

    AudioSource audio;
    public AudioClip coinSound, bucketSound, BoostSound, ballpickupSound, boatSound, magnetSound,hitSound;
    public Text coinText1 , coinText2;
    /// <summary>
    /// healthCounter starts at 0, and each value from 1 to 3 hides one more of the three health
    /// icons on both icon sets.
    /// </summary>
    int coinCounter, healthCounter;
    public GameObject splashEffect , duck;
    public GameObject boostEffect,startPanel,coinEffect,ballEffect;
    public Transform player;
    Transform child;
    float speed;
    /// <summary>
    /// Static, so the values outlive a scene reload; Start resets isMagnet and isGameStart for each
    /// run.
    /// </summary>
    public static bool isGameStart, isMagnet;
    public Image BoostBar,MagnetBar,ballBar;    
    public Image BoostBar2, MagnetBar2, ballBar2;    

    Animator anim;
    public GameObject magEffectObj,BallEffectObj,BoostEffectObj;
    public GameObject set_1, set_2, set_3,drops,shieldEffect;
    bool isBoost,isBall,isShield,isSlowDown;

    public GameObject left, center, right;
    public GameObject left2, center2, right2;
    /// <summary>
    /// Cleared on a hurdle hit and restored by animOff 1.5 s later, so repeated contact during that
    /// window counts as a single hit.
    /// </summary>
    bool doOnce = true;

    public static bool isTunnelStart, isJump;
    /// <summary>
    /// 1 in the GamePlay scene, 2 in Beach, and 0 otherwise; it selects the speeds and which GUI
    /// receives the end-of-run flags.
    /// </summary>
    int Level_ID;

    public Transform boy,male,female,defaultPlayer;
    public Transform mainCam;
    GameObject tempObj;
    void Start()
    {
        // PlayerPrefs Player chooses the model: 1 is boy, 2 is male, 3 is female, and any other
        // value, including an unset key (which reads 0), uses the default.
        if (PlayerPrefs.GetInt("Player") == 1)
        {
            child = boy;
        }
        else if (PlayerPrefs.GetInt("Player") == 2)
        {
            child = male;
        }
        else if (PlayerPrefs.GetInt("Player") == 3)
        {
            child = female;
        }
        else
        {
            child = defaultPlayer;
        }
        duck = GameObject.FindGameObjectWithTag("duck");
        doOnce = true;
        healthCounter = 0;
        isMagnet = false;
        isGameStart = false ;
        audio = GetComponent<AudioSource>();        
        anim = child.GetComponent<Animator>();       
        // The run begins 4.683 s after Start, when startANim sets isGameStart, hides the start
        // panel and enables hoMove.
        Invoke("startANim", 4.683f);
        // The integer overload of Random.Range excludes its upper bound, so a is 0, 1 or 2 and
        // exactly one course set is enabled.
        int a = UnityEngine.Random.Range(0, 3);
        if (a == 0)
        {
            set_1.SetActive(true);
        }
        else if (a == 1)
        {
            set_2.SetActive(true);
        }
        else if (a == 2)
        {
            set_3.SetActive(true);
        }
        if (Application.loadedLevelName.Equals("GamePlay"))
        {
            
            Level_ID = 1;
        }
        else if(Application.loadedLevelName.Equals("Beach"))
        {
            Level_ID = 2;
        }
        isJump = false;
        // The counter continues from the saved total, so coins accumulate across runs.
        coinCounter = PlayerPrefs.GetInt("TotalCoins");
    }    
    void startANim()
    {
        isGameStart = true;
        startPanel.SetActive(false);
        transform.parent.GetComponent<hoMove>().enabled = true;
    }
    void Update()
    {
        // The labels show the saved total rather than coinCounter; the two agree because every
        // coin pickup saves the counter at once.
        coinText1.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        coinText2.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        // Bars drain by 0.015 per frame, so a full bar lasts about 67 frames (1 / 0.015), roughly
        // 1.1 s at 60 fps, with duration following the frame rate because deltaTime is not used.
        if (isMagnet)
        {
            if (MagnetBar.fillAmount > 0)
            {
                MagnetBar.fillAmount -= 0.015f;
            }
            else
            {
                magEffectObj.SetActive(false);
                MagnetBar.fillAmount = 1;
                isMagnet = false;
            }
        }
        if (isBall)
        {
            if (ballBar.fillAmount > 0)
            {
                ballBar.fillAmount -= 0.015f;
            }
            else
            {
                BallEffectObj.SetActive(false);
                ballEffect.SetActive(false);
                ballBar.fillAmount = 1;
                isBall = false;
            }
        }
        // The branches hide icons cumulatively; at three hits all icons are gone and late runs 2 s
        // later to flag game over.
        if (healthCounter == 1)
        {
            right.SetActive(false);
            right2.SetActive(false);
        }
        else if (healthCounter == 2)
        {
            right.SetActive(false);
            center.SetActive(false);

            right2.SetActive(false);
            center2.SetActive(false);
        }
        else if (healthCounter == 3)
        {
            right.SetActive(false);
            center.SetActive(false);
            left.SetActive(false);

            right2.SetActive(false);
            center2.SetActive(false);
            left2.SetActive(false);
            Invoke("late",2);          
                 
        }
        if (isBoost)
        {
            if (BoostBar.fillAmount > 0)
            {
                BoostBar.fillAmount -= 0.015f;
            }
            else
            {
                BoostBar.fillAmount = 1;
                BoostEffectObj.SetActive(false);
                // Base speed after a boost is 45 in GamePlay below EnvNumber 15, 50 from 15
                // upward, and 15 in any other scene.
                if (Level_ID == 1)
                {
                    if (PlayerPrefs.GetInt("EnvNumber") < 15)
                    {
                        speed = 45;
                    }
                    else
                    {
                        speed = 50;
                    }
                }
                else
                {
                    speed = 15;
                }
                player.transform.parent.GetComponent<hoMove>().ChangeSpeed(speed);
                boostEffect.SetActive(false);
                isBoost = false;
            }
        }
        
    }
    /// <summary>
    /// Sets the current scene's game-over flag and clears the other scene's flag, so only the
    /// matching GUI reacts.
    /// </summary>
    void late()
    {
        if (Level_ID == 1)
        {
            SimpleGUI.isGameOver = true;
            GUIBeach.GameOver = false;
        }
        else if (Level_ID == 2)
        {
            GUIBeach.GameOver = true;
            SimpleGUI.isGameOver = false;
        }
    }
    /// <summary>
    /// Called 1.5 s after an unshielded hurdle hit: it resumes movement, hides the hurdle that was
    /// hit, clears isJump and re-arms doOnce.
    /// </summary>
    void animOff()
    {
        player.transform.parent.GetComponent<hoMove>().Resume();
        tempObj.SetActive(false);
        isJump = false;
        TiltControl.playIdle = true;
        doOnce = true;
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "hurdle")
        {

            // Without a shield, a hit costs health and pauses movement for 1.5 s. With one, the
            // hurdle is knocked loose without damage, and the shield visual is hidden while
            // isShield stays true until shieldOff runs.
            if (!isShield)
            {
                if (doOnce)
                {
                    healthCounter++;
                    duck.SetActive(false);
                    tempObj = col.transform.gameObject;
                    // The bitwise complement of FreezeAll leaves none of the position or rotation
                    // freeze flags set, so physics can move the hurdle freely.
                    tempObj.GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezeAll;
                    player.transform.parent.GetComponent<hoMove>().Pause();
                    isJump = true;
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(hitSound);
                    }
                    Invoke("animOff", 1.5f);
                    doOnce = false;
                }
            }
            else
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    audio.PlayOneShot(hitSound);
                }
                if (Application.loadedLevelName.Equals("Beach"))
                {
                    // The camera shake only happens in the Beach scene, and it sets the shake
                    // timer to 0.35.
                    mainCam.GetComponent<cameraShake>().shakeDuration = 0.35f;
                }
                shieldEffect.SetActive(false);
                tempObj = col.transform.gameObject;
                tempObj.GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezeAll;
               
            }
        }
        // Matched by object name rather than tag; unlike Boost and Bucket, the ball object is left
        // active.
        if (col.gameObject.name == "Ball")
        {
            isBall = true;
            ballEffect.SetActive(true);
            BallEffectObj.SetActive(true);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                audio.PlayOneShot(ballpickupSound);
            }
        }
        if (col.gameObject.tag == "TunnelStart")
        {
            isTunnelStart = true;
        }
        if (col.gameObject.tag == "TunnelEnd")
        {
            isTunnelStart = false;
        }
        if (col.gameObject.name == "Bucket")
        {
            col.gameObject.SetActive(false);

            splashEffect.SetActive(true);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                audio.PlayOneShot(bucketSound);
            }
            drops.SetActive(true);
            Invoke("bucketOff", 1);
            // Drops stay on for 5 s after the first bucket; later buckets within that window do
            // not extend it, because a dropsOff call is already pending.
            if (!IsInvoking("dropsOff"))
            {
                Invoke("dropsOff", 5f);
            }
        }
        if (col.gameObject.name == "Boost")
        {
            BoostEffectObj.SetActive(true);
            isBoost = true;
            col.gameObject.SetActive(false);
            boostEffect.SetActive(true);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                audio.PlayOneShot(BoostSound);
            }
            // Boost speed is 55 in GamePlay and 15 in Beach; Update restores the base speed once
            // BoostBar empties.
            if (Level_ID == 1)
            {
                speed = 55;
            }
            else if (Level_ID == 2)
            {
                speed = 15;
            }
            player.transform.parent.GetComponent<hoMove>().ChangeSpeed(speed);
        }
        if (col.gameObject.tag == "shield")
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                audio.PlayOneShot(ballpickupSound);
            }
            isShield = true;
            shieldEffect.SetActive(true);
            col.gameObject.SetActive(false);
            // A new pickup restarts the shield's 5 s.
            CancelInvoke("shieldOff");
            Invoke("shieldOff", 5f);
        }
        if (col.gameObject.tag == "SlowDown")
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                audio.PlayOneShot(ballpickupSound);
            }
            isSlowDown = true;
            col.gameObject.SetActive(false);
            // Speed drops to 5, and after 3 s slowDowndOff restores 15, but only when Level_ID is
            // 2.
            speed = 5;
            player.transform.parent.GetComponent<hoMove>().ChangeSpeed(speed);
            Invoke("slowDowndOff", 3f);
        }
    }
    void shieldOff()
    {
        isShield = false;
        shieldEffect.SetActive(false);
    }
    void slowDowndOff()
    {
        isSlowDown = false;
        if (Level_ID == 2)
        {
            speed = 15;
            player.transform.parent.GetComponent<hoMove>().ChangeSpeed(speed);
        }
    }
    void dropsOn()
    {
        drops.SetActive(true);
    }
    void dropsOff()
    {
        drops.SetActive(false);
    }
    void ballOff()
    {
        ballBar.fillAmount = 1f;
        ballBar2.fillAmount = 1f;
        ballEffect.SetActive(false);
        isBall = false;
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.name == "Magnet")
        {
            other.gameObject.SetActive(false);
            magEffectObj.SetActive(true);
            isMagnet = true;
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                audio.PlayOneShot(magnetSound);
            }
        }
        if (other.gameObject.tag == "water")
        {
            // Entering water ends the level 0.85 s later through delay, which sets the level-clear
            // flag for the current scene.
            Invoke("delay", 0.85f);
        }
        if (other.gameObject.tag == "coin")
        {
            coinCounter ++;
            // Saving on every coin keeps the stored total current at all times, which is the value
            // Update displays.
            PlayerPrefs.SetInt("TotalCoins", coinCounter);
            PlayerPrefs.Save();
            coinEffect.SetActive(true);
            // Each coin schedules its own call, so the effect is hidden 1 s after any given
            // pickup.
            Invoke("coinEffectOff", 1f);
                
            other.gameObject.SetActive(false);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                // The coin sound plays at 0.75 volume scale.
                audio.PlayOneShot(coinSound, 0.75f);
            }
        }
        
    }
    void delay()
    {
        if (Level_ID == 1)
        {
            SimpleGUI.isLevelclear = true;
        }
        else if (Level_ID == 2)
        {
            GUIBeach.isLevelclear = true;
        }
    }
    void bucketOff()
    {
        splashEffect.SetActive(false);
    }
    void effectOff()
    {
        BoostBar.fillAmount = 1;
        BoostBar2.fillAmount = 1;
        isBoost = false;
        boostEffect.SetActive(false);
        if (Level_ID == 1)
        {
            if (PlayerPrefs.GetInt("EnvNumber") < 15)
            {
                speed = 45;
            }
            else
            {
                speed = 50;
            }
        }
        else
        {
            speed = 15;
        }
        player.GetComponent<hoMove>().ChangeSpeed(speed);
    }
    void coinEffectOff()
    {
        coinEffect.SetActive(false);
    }
    /// <summary>
    /// Hides and shows the head, chest and legs renderers under the chosen model three times in
    /// 0.05 s steps, about 0.25 s in total, and ends with them visible.
    /// </summary>
    IEnumerator flashPlayer()
    {
        child.Find("geo/head").GetComponent<Renderer>().enabled = false;
        child.Find("geo/chest").GetComponent<Renderer>().enabled = false;
        child.Find("geo/legs").GetComponent<Renderer>().enabled = false;
        yield return new WaitForSeconds(0.05f);
        child.Find("geo/head").GetComponent<Renderer>().enabled = true;
        child.Find("geo/chest").GetComponent<Renderer>().enabled = true;
        child.Find("geo/legs").GetComponent<Renderer>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        child.Find("geo/head").GetComponent<Renderer>().enabled = false;
        child.Find("geo/chest").GetComponent<Renderer>().enabled = false;
        child.Find("geo/legs").GetComponent<Renderer>().enabled = false;
        yield return new WaitForSeconds(0.05f);
        child.Find("geo/head").GetComponent<Renderer>().enabled = true;
        child.Find("geo/chest").GetComponent<Renderer>().enabled = true;
        child.Find("geo/legs").GetComponent<Renderer>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        child.Find("geo/head").GetComponent<Renderer>().enabled = false;
        child.Find("geo/chest").GetComponent<Renderer>().enabled = false;
        child.Find("geo/legs").GetComponent<Renderer>().enabled = false;
        yield return new WaitForSeconds(0.05f);
        child.Find("geo/head").GetComponent<Renderer>().enabled = true;
        child.Find("geo/chest").GetComponent<Renderer>().enabled = true;
        child.Find("geo/legs").GetComponent<Renderer>().enabled = true;
    }
}
