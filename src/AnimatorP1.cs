/*
 * Drives the first fighter's Animator from the keyboard each frame and passes animation-timed hit,
 * hurtbox and parry switches on to helper components. Update runs a fixed chain. CheckForInverse
 * maps the arrow keys to forward and backward from the fighters' sides held in the percentage
 * component. checkForAttack records attack strength, fires triggers and sounds, and steps the
 * combo. Anim reacts to round counts, smooths the velocity parameter and writes every float to the
 * Animator, and resetVal then clears the one-frame attack values. The Track/unTrack and attack
 * methods only forward to the hurtbox tracker, the two block/parry components and the damage
 * component located in Start.
 */
using System.Timers;
using UnityEngine;

public class AnimatorP1 : MonoBehaviour
{

    Animator animator;

    /// <summary>
    /// Walking blend value resting at 0.5; Anim keeps it between 0.45 and 0.55 and eases it back to
    /// 0.5 when no direction is held.
    /// </summary>
    private float velocity = 0.5f;
    /// <summary>
    /// acceleration sets the per-second rise while backwards is held; deceleration, plus a fixed
    /// 0.1 per frame, sets the fall while forward is held.
    /// </summary>
    public float acceleration = 0.75f;
    public float deceleration = 0.75f;

    /// <summary>
    /// Parameter IDs are cached once in Start with Animator.StringToHash, so each frame's SetFloat
    /// skips the string lookup.
    /// </summary>
    int velocityHash;
    private percentage PR;
    private hurtboxTracker1 HT;
    private blockANDparry BAPhigh;
    private blockANDparry BAPlow;

    // storing input as booleans
    bool backwardsPressed;
    bool forwardPressed;

    [HideInInspector]
    public float delay = 3.0f;


    int lightHash;
    int midHash;
    int heavyHash;
    int combo2Hash;
   
    /// <summary>
    /// Attack strength floats: a press sets exactly one of them to 1 and the other two to 0, and
    /// resetVal zeroes all three at the end of each Update after Anim has sent them.
    /// </summary>
    [HideInInspector]
    public float Light;
    [HideInInspector]
    public float Mid;
    [HideInInspector]
    public float Heavy;
    [HideInInspector]
    public float combo2;

    int KDHash;
    /// <summary>
    /// Set to 2 in Start and sent under the KD parameter every frame; nothing in this class changes
    /// it afterwards.
    /// </summary>
    [HideInInspector]
    public float KD;



    //animation triggers
    public bool crouch;
    public bool combo2ON;

   
    /// <summary>
    /// Tag of the object that carries the damage component; it must be set before Start, which
    /// looks the object up by it.
    /// </summary>
    public string nameTag;

    private damage D;
    private audioManager AM;
    private healthBarP1 HPB;
    private NEWhealthManager HM;

    public string oppHurtBox;
    /// <summary>
    /// Both start true in Start and each is cleared after its round event runs, so knockdown and
    /// knockout play once for the life of this component.
    /// </summary>
    bool knockDownPending;
    bool knockOutPending;

    public int a;


    // Start is called before the first frame update
    void Start()
    {
        //hashing to access the paramater and cache it
        animator = GetComponent<Animator>();
        velocityHash = Animator.StringToHash("velocity");
        lightHash = Animator.StringToHash("Light");
        midHash = Animator.StringToHash("Mid");
        heavyHash = Animator.StringToHash("Heavy");

        KDHash = Animator.StringToHash("KD");
        
        // Each lookup needs the named scene object to exist; if one is missing, GetComponent is
        // called on null, Start throws, and the fields after it stay unset.
        PR = GameObject.Find("PERManager").GetComponent<percentage>();
        HT = GameObject.Find("collidersY").GetComponent<hurtboxTracker1>();
        D = GameObject.FindGameObjectWithTag(nameTag).GetComponent<damage>();
        BAPhigh = GameObject.Find("block/parryHighY").GetComponent<blockANDparry>();
        BAPlow = GameObject.Find("block/parryLowY").GetComponent<blockANDparry>();


        combo2Hash = Animator.StringToHash("combo2");

        AM = GameObject.Find("AudioManager").GetComponent<audioManager>();

        // Round counters are read from the first NEWhealthManager found in the scene.
        HM = FindObjectOfType<NEWhealthManager>();

        knockOutPending = true;
        knockDownPending = true;

        KD = 2;
    }

    // Update is called once per frame
    void Update()
    {
        
        // The order matters. Directions must be known before Anim moves velocity, and resetVal
        // must run after Anim so the attack values set this frame reach the Animator.
        CheckForInverse();
        checkForAttack();
        Anim();
        resetVal();

        Debug.Log(a);

    }
    /// <summary>
    /// Clears only Knock down; Knock out and the pending flags are left as they are, so the
    /// knockdown does not replay.
    /// </summary>
    public void resetBool()
    {
        animator.SetBool("Knock down", false);
    }
    void Anim()
    {

        // The pending flags make each round event fire only once; the health bar is found on the
        // first knockdown and reused for the second.
        if (HM.roundCounterP2 == 1 && knockDownPending == true)
        {
            HPB = GameObject.Find("borderP1").GetComponent<healthBarP1>();
            animator.SetBool("Knock down", true);
            HPB.round1();

            knockDownPending = false;
        }
        if (HM.roundCounterP2 == 2 && knockOutPending == true)
        {
            animator.SetBool("Knock out", true);
            HPB.round2();
            knockOutPending = false;
        }
        //while animation is playing, set our animator's velocity paramter to the last smoothed movemenet
        //using this for testing movement animation

        if (backwardsPressed)
        {
            // At 60 fps the rise is 0.75 × 0.0167 ≈ 0.0125 per frame, so 0.5 reaches the 0.55 cap
            // in about four frames.
            velocity += Time.deltaTime * acceleration;

            if (velocity > 0.55f)
            {
                velocity = 0.55f;
            }
        }

        else if (forwardPressed)
        {
            // The fixed 0.1 comes on top of the time-scaled part, so one frame from 0.5 gives
            // about 0.3875, which is clamped straight to 0.45.
            velocity -= Time.deltaTime * deceleration + 0.1f;
            if (velocity < 0.45f)
            {
                velocity = 0.45f;
            }

        }
        // Easing back to rest runs at 0.2 per second in both directions: up from 0.45 without
        // forward takes 0.25 s, and down from above 0.5 without backwards takes the same rate.
        // Each step is clamped to land exactly on 0.5 so the != checks then stop.
        if (!forwardPressed)
        {
            if (velocity != 0.5f)
            {
                if (velocity < 0.5f)
                {
                    velocity += Time.deltaTime * 0.2f;
                    if (velocity > 0.5f)
                    {
                        velocity = 0.5f;
                    }
                }
            }
        }
        if (velocity != 0.5f)
        {
            if (velocity > 0.5f)
            {
                if (!backwardsPressed)
                {
                    velocity -= Time.deltaTime * 0.2f;
                    if (velocity < 0.5f)
                    {
                        velocity = 0.5f;
                    }
                }

            }
        }





        //If the player presses "UpArrow" the player jumps 
        if (DelayedInput.GetKeyDown(KeyCode.UpArrow, 0.01f))
        {
            animator.SetTrigger("jump");
        }
        if (DelayedInput.GetKeyUp(KeyCode.UpArrow, 0.02f))
        {
            animator.ResetTrigger("jump");
        }

        // Crouch reads raw Input, while the same Down key also starts the combo inside Combo2
        // through DelayedInput.
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {

            animator.SetBool("crouch", true);
            crouch = true;
        }
        if (Input.GetKeyUp(KeyCode.DownArrow))
        {

            animator.SetBool("crouch", false);
            crouch = false;
        }


        // All floats are written after the input handling above, so the Animator gets this frame's
        // velocity and attack strength.
        animator.SetFloat(velocityHash, velocity);

        animator.SetFloat(lightHash, Light);
        animator.SetFloat(midHash, Mid);
        animator.SetFloat(heavyHash, Heavy);
        animator.SetFloat(KDHash, KD);
    }
    void resetVal()
    {
        Light = 0;
        Mid = 0;
        Heavy = 0;
        combo2ON = false;
    }
    void checkForAttack()
    {
        
        //BLOCK
        if (DelayedInput.GetKeyDown(KeyCode.U, 0.3f))
        {
            animator.SetTrigger("block/parry");
        }
        if (DelayedInput.GetKeyUp(KeyCode.U, 0.5f))
        {
            animator.ResetTrigger("block/parry");
        }

        //PUNCHES
        
        if (DelayedInput.GetKeyDown(KeyCode.P, 0.3f))
        {
            Light = 1;
            Mid = 0;
            Heavy = 0;
            animator.SetTrigger("punch");
            AM.PlaySFX(AM.hit1p);
        }
        if (DelayedInput.GetKeyUp(KeyCode.P, 0.5f))
        {
            
            animator.ResetTrigger("punch");
            
        }
        if (DelayedInput.GetKeyDown(KeyCode.O, 0.3f))
        {
            
            Light = 0;
            Mid = 1;
            Heavy = 0;
            animator.SetTrigger("punch");
            AM.PlaySFX(AM.hit2p);
        }
        if (DelayedInput.GetKeyUp(KeyCode.O, 0.5f))
        {
            animator.ResetTrigger("punch");
        }
        if (DelayedInput.GetKeyDown(KeyCode.I, 0.3f))
        {
            
            Light = 0;
            Mid = 0;
            Heavy = 1;
            animator.SetTrigger("punch");
            AM.PlaySFX(AM.hit3p);

        }
        if (DelayedInput.GetKeyUp(KeyCode.I, 0.5f))
        {
            animator.ResetTrigger("punch");
        }
        Combo2();
       

        //KICKS
       
        if (DelayedInput.GetKeyDown(KeyCode.M, 0.3f))
        {
            Light = 1;
            Mid = 0;
            Heavy = 0;
            animator.SetTrigger("kick");
            AM.PlaySFX(AM.hit1k);
        }
        if (DelayedInput.GetKeyUp(KeyCode.M, 0.5f))
        {
            animator.ResetTrigger("kick");
        }
        if (DelayedInput.GetKeyDown(KeyCode.L, 0.3f))
        {
            
            Light = 0;
            Mid = 1;
            Heavy = 0;
            animator.SetTrigger("kick");
            AM.PlaySFX(AM.hit2k);
        }
        if (DelayedInput.GetKeyUp(KeyCode.L, 0.5f))
        {
            animator.ResetTrigger("kick");
        }
        if (DelayedInput.GetKeyDown(KeyCode.K, 0.3f))
        {
            
            Light = 0;
            Mid = 0;
            Heavy = 1;
            animator.SetTrigger("kick");
            AM.PlaySFX(AM.hit3k);
        }
        if (DelayedInput.GetKeyUp(KeyCode.K, 0.5f))
        {
            animator.ResetTrigger("kick");
        }

        
    }


    void Combo2()
    {
        // The float is written before this frame's update, so the Animator gets the previous
        // frame's combo value.
        animator.SetFloat(combo2Hash, combo2);

        if (DelayedInput.GetKeyDown(KeyCode.DownArrow, 0.1f))
        {
            combo2 = 1;
        }
        else if (DelayedInput.GetKeyUp(KeyCode.DownArrow, 0.7f))
        {
            combo2 = 0;
        }

        // Either side key advances the combo from 1, but only a Left release drops it to 0.
        if (combo2 == 1 && (DelayedInput.GetKeyDown(KeyCode.LeftArrow, 0.1f) || DelayedInput.GetKeyDown(KeyCode.RightArrow, 0.1f)))
        {
            combo2 = 2;
        }
        else if (DelayedInput.GetKeyUp(KeyCode.LeftArrow, 0.7f))
        {
            combo2 = 0;
        }

        if (combo2 == 2 && DelayedInput.GetKeyDown(KeyCode.I, 0.1f))
        {
            combo2 = 3;
        }
        if (DelayedInput.GetKeyUp(KeyCode.I, 5) && combo2 == 3)
        {
            combo2 = 3;
            combo2ON = true;
        }
    }


    void CheckForInverse()
    {
        // If both tests pass, the second block wins. If neither passes (both values zero), the
        // flags keep last frame's values.
        if (PR.p1p2 > 0 || PR.p2p1 < 0)
        {
            backwardsPressed = Input.GetKey(KeyCode.RightArrow);
            forwardPressed = Input.GetKey(KeyCode.LeftArrow);
        }
        if (PR.p1p2 < 0 || PR.p2p1 > 0)
        {
            forwardPressed = Input.GetKey(KeyCode.RightArrow);
            backwardsPressed = Input.GetKey(KeyCode.LeftArrow);
        }
    }



    /// <summary>
    /// Raises the tracker's punch flag; only the matching unTrack call lowers it again.
    /// </summary>
    void TrackP()
    {
        HT.trigP = true;
    }
    void unTrackP()
    {
        HT.trigP = false;
    }
    void TrackK()
    {
        HT.trigK = true;
    }
    void unTrackK()
    {
        HT.trigK = false;
    }

    /// <summary>
    /// During a high parry the head and torso colliders are disabled so they register no hits. They
    /// stay off until unTrackParryH turns them back on.
    /// </summary>
    void TrackParryH()
    {
        BAPhigh.trigBP = true;
        HT.hHead.enabled = false;
        HT.hTorso.enabled = false;
    }
    void unTrackParryH()
    {
        BAPhigh.trigBP = false;
        HT.hHead.enabled = true;
        HT.hTorso.enabled = true;
    }
    /// <summary>
    /// A low parry switches off all four leg colliders; unTrackParryL restores them.
    /// </summary>
    void TrackParryL()
    {
        BAPlow.trigBP = true;
        HT.hLegleft.enabled = false;
        HT.hLegLowleft.enabled = false;
        HT.hLegright.enabled = false;
        HT.hLegLowright.enabled = false;
    }
    void unTrackParryL()
    {
        BAPlow.trigBP = false;
        HT.hLegleft.enabled = true;
        HT.hLegLowleft.enabled = true;
        HT.hLegright.enabled = true;
        HT.hLegLowright.enabled = true;
    }
   

    /// <summary>
    /// Attack hooks pass straight through to the damage component on the object tagged nameTag; no
    /// amounts are decided here.
    /// </summary>
    public void lightPunch()
    {
        D.lightPunch();
    }
    public void midPunch()
    {
        D.midPunch();
    }
    public void heavyPunch()
    {
        D.heavyPunch();
    }
    public void lightKick()
    {
        D.lightKick();
    }
    public void midKick()
    {
        D.midKick();
    }
    public void heavyKick()
    {
        D.heavyKick();
    }

    public void comboDamage()
    {
        D.comboDamage();
    }
    public void resetDamage()
    {
        D.resetDamage();
    }
}
