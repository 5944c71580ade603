/*
 * Drives the second fighter's Animator from the keyboard with d/q, S, Z and T/V/B/N/F/G/H, and
 * passes hurtbox, parry and damage calls on to helpers. Each Update calls CheckForInverse to map d
 * and q to forward and backward from the sides in the percentage component. checkForAttack then
 * sets attack strength, triggers, sounds and the combo step. Anim reacts to round counts, smooths
 * velocity and writes all Animator floats, and resetVal clears the one-frame values. Parameter
 * hashes and every helper component are found once in Start, and the remaining methods only
 * forward to them.
 */
using System.Timers;
using UnityEngine;

public class AnimatorP2 : MonoBehaviour
{

    Animator animator;

    /// <summary>
    /// Walking blend value at rest 0.5. Forward raises it up to 0.75 and backward lowers it to
    /// 0.45, so the range is not symmetric around rest.
    /// </summary>
    private float velocity = 0.5f;
    /// <summary>
    /// acceleration sets the per-second rise while forward is held; deceleration, plus a fixed 0.1
    /// per frame, sets the fall while backward is held.
    /// </summary>
    public float acceleration = 0.75f;

    public float deceleration = 0.75f;

    /// <summary>
    /// IDs are cached in Start through Animator.StringToHash so per-frame SetFloat calls skip
    /// hashing the name.
    /// </summary>
    int velocityHash;

    int lightHash;
    int midHash;
    int heavyHash;
    int combo1Hash;

    /// <summary>
    /// A press sets one strength to 1 and the other two to 0. Its key release zeroes that one
    /// again, and resetVal zeroes all three after Anim has written them.
    /// </summary>
    [HideInInspector]
    public float Light;
    [HideInInspector]
    public float Mid;
    [HideInInspector]
    public float Heavy;
    /// <summary>
    /// Combo progress from 0 to 3: S gives 1, Q or D at 1 gives 2, and N at 2 gives 3. It is not
    /// reset each frame.
    /// </summary>
    [HideInInspector]
    public float combo1;
    /// <summary>
    /// Starts at 2 in Start and is written under KD every frame; this class never changes it
    /// afterwards.
    /// </summary>
    [HideInInspector]
    public float KD;

    [HideInInspector]
    public float delay = 3.0f;

    private percentage PR;

    int KDHash;


    //animation triggers
    public bool crouch;

    private hurtboxTracker1 HT;

    //block and parry class
    private blockANDparry BAPhigh;
    private blockANDparry BAPlow;





    // storing input as booleans

    bool backwardsPressed;
    bool forwardPressed;

    bool Lpunch;
    bool Mpunch;
    bool Hpunch;
    /// <summary>
    /// Raised by the N release that completes the combo and cleared again by resetVal at the end of
    /// the same Update.
    /// </summary>
    public bool combo1ON;
    

    //This is a string to store the name of the character old X Bot/Y Bot
    public string nameTag;

    

    private damage D;

    
    private healthBarP2 HPB;

    private lockZ dd;
    public string oppHurtBox;

    private NEWhealthManager HM;

    private audioManager AM;

    bool knockDownPending;
    bool knockOutPending;

    public int a;

    // Start is called before the first frame update
    void Start()
    {
        // Start expects every named scene object to exist; a missing one leaves GetComponent
        // running on null, so Start throws and the later fields stay unset.
        animator = GetComponent<Animator>();
        velocityHash = Animator.StringToHash("velocity");
        lightHash = Animator.StringToHash("Light");
        midHash = Animator.StringToHash("Mid");
        heavyHash = Animator.StringToHash("Heavy");
        KDHash = Animator.StringToHash("KD");
        AM = GameObject.Find("AudioManager").GetComponent<audioManager>();
        PR = GameObject.Find("PERManager").GetComponent<percentage>();
        HT = GameObject.Find("collidersX").GetComponent<hurtboxTracker1>();
        D = GameObject.FindGameObjectWithTag(nameTag).GetComponent<damage>();
        HM = FindObjectOfType<NEWhealthManager>();


        
        BAPhigh = GameObject.Find("block/parryHighX").GetComponent<blockANDparry>();
        BAPlow = GameObject.Find("block/parryLowX").GetComponent<blockANDparry>();

        combo1Hash = Animator.StringToHash("combo1");
        
        
        knockOutPending = true;
        knockDownPending = true;

        KD = 2;
    }

    // Update is called once per frame
    void Update()
    {
        // CheckForInverse must run before Anim uses the direction flags, and resetVal must run
        // after Anim or the attack strengths would be zero before they reach the Animator.
        CheckForInverse();
        checkForAttack();
        Anim();
        resetVal();
    }
    /// <summary>
    /// Resets only Knock down; Knock out and the pending flags are untouched, so no round event
    /// repeats.
    /// </summary>
    public void resetBool()
    {
        animator.SetBool("Knock down", false);
    }
    void Anim()
    {
        
        // Fighter 2 reacts to P1's round count; the pending flags make each event fire only once,
        // and the second reuses the health bar found on the first.
        if (HM.roundCounterP1 == 1 && knockDownPending == true)
        {
            HPB = GameObject.Find("borderP2").GetComponent<healthBarP2>();
            animator.SetBool("Knock down", true);
            HPB.round1();
            
            knockDownPending = false;
        }
        if (HM.roundCounterP1 == 2 && knockOutPending == true)
        {
            animator.SetBool("Knock out", true);
            HPB.round2();
            knockOutPending = false;
        }

        //while animation is playing, set our animator's velocity paramter to the last smoothed movemenet
        //using this for testing movement animation

        if (forwardPressed)
        {
            // At 60 fps the rise is about 0.75 × 0.0167 ≈ 0.0125 per frame, so going from 0.5 to
            // the 0.75 cap takes roughly 20 frames.
            velocity += Time.deltaTime * acceleration;

            if (velocity > 0.75f)
            {
                velocity = 0.75f;
            }
        }

        else if (backwardsPressed)
        {
            // The fixed 0.1 plus the scaled part is taken off each frame, so one frame from 0.5
            // gives about 0.3875, which is clamped to 0.45.
            velocity -= Time.deltaTime * deceleration + 0.1f;
            if (velocity < 0.45f)
            {
                velocity = 0.45f;
            }
        }
        // The return to rest is uneven. It rises 0.15 per second from below (about 0.33 s from
        // 0.45) and falls 0.5 per second from above (0.5 s from 0.75), each step clamped to land
        // on 0.5.
        if (!backwardsPressed)
        {
            if (velocity != 0.5f)
            {
                if(velocity < 0.5f)
                {
                    velocity += Time.deltaTime * 0.15f;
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
                if(!forwardPressed)
{
                    velocity -= Time.deltaTime * 0.5f;
                    if (velocity < 0.5f)
                    {
                        velocity = 0.5f;
                    }
                }
                
            }
        }

       



        //If the player presses "Z" the player jumps 
        if (DelayedInput.GetKeyDown(KeyCode.Z, 0.01f))
        {
            animator.SetTrigger("jump");
        }
        if (DelayedInput.GetKeyUp(KeyCode.Z, 0.02f))
        {
            animator.ResetTrigger("jump");
        }

        // S also feeds Combo1, so a crouch press starts the combo as well.
        if (Input.GetKeyDown(KeyCode.S))
        {
            animator.SetBool("crouch", true);
            crouch = true;
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            animator.SetBool("crouch", false);
            crouch = false;
        }

        

        // Writing happens last, after both the input checks and the smoothing, so the Animator
        // gets this frame's values.
        animator.SetFloat(velocityHash, velocity);
        animator.SetFloat(lightHash, Light);
        animator.SetFloat(midHash, Mid);
        animator.SetFloat(heavyHash, Heavy);
        animator.SetFloat(KDHash, KD);
    }



    void CheckForInverse()
    {
        // Keys are read by name here. When both tests pass the second mapping wins, and when
        // neither passes the flags keep their previous values.
        if (PR.p1p2 > 0 || PR.p2p1 < 0)
        {
            forwardPressed = Input.GetKey("d");
            backwardsPressed = Input.GetKey("q");
        }
        if (PR.p1p2 < 0 || PR.p2p1 > 0)
        {
            forwardPressed = Input.GetKey("q");
            backwardsPressed = Input.GetKey("d");
        }
    }

    void resetVal()
    {
        // Runs after Anim each frame, so strengths and combo1ON last a single frame as far as the
        // Animator writes go.
        Light = 0;
        Mid = 0;
        Heavy = 0;
        combo1ON = false;
    }
    void checkForAttack()
    {
        
        //BLOCK
        if (DelayedInput.GetKeyDown(KeyCode.T, 0.3f))
        {

            // T sets the block/parry trigger and its release resets it, clearing it if the
            // Animator has not consumed it yet.
            animator.SetTrigger("block/parry");



        }
        if (DelayedInput.GetKeyUp(KeyCode.T, 0.5f))
        {
            animator.ResetTrigger("block/parry");
        }
            
        //PUNCHES
        if (DelayedInput.GetKeyDown(KeyCode.V, 0.3f))
        {
            // V, B and N give light, mid and heavy punches; kicks reuse the same three floats and
            // differ only in the trigger.
            Light = 1;
            Mid = 0;
            Heavy = 0;
            animator.SetTrigger("punch");
            AM.PlaySFX(AM.hit1p);
        }

        if (DelayedInput.GetKeyUp(KeyCode.V, 0.5f))
        {
            // The checks run in key order, so a release here can cancel a strength set earlier in
            // this same frame.
            Light = 0;
            animator.ResetTrigger("punch");
            
        }
        if (DelayedInput.GetKeyDown(KeyCode.B, 0.3f))
        {
           
            Light = 0;
            Mid = 1;
            Heavy = 0;
            animator.SetTrigger("punch");
            AM.PlaySFX(AM.hit2p);
        }
        if (DelayedInput.GetKeyUp(KeyCode.B, 0.5f))
        {
            Mid = 0;
            animator.ResetTrigger("punch");
        }
        if (DelayedInput.GetKeyDown(KeyCode.N, 0.3f))
        {
           
            Light = 0;
            Mid = 0;
            Heavy = 1;
            animator.SetTrigger("punch");
            AM.PlaySFX(AM.hit3p);
        }
        if (DelayedInput.GetKeyUp(KeyCode.N, 0.5f))
        {
            Heavy = 0;
            animator.ResetTrigger("punch");
        }


        // Combo1 runs after the punch checks, so an N press fires a heavy punch and can also move
        // a combo at 2 on to 3.
        Combo1();

        //KICKS

        if (DelayedInput.GetKeyDown(KeyCode.F, 0.3f))
        {
            // F, G and H give light, mid and heavy kicks through the same strength floats.
            Light = 1;
            Mid = 0;
            Heavy = 0;
            animator.SetTrigger("kick");
            AM.PlaySFX(AM.hit1k);
        }
        if (DelayedInput.GetKeyUp(KeyCode.F, 0.5f))
        {
            Light = 0;
            animator.ResetTrigger("kick");
        }
        if (DelayedInput.GetKeyDown(KeyCode.G, 0.3f))
        {
           
            Light = 0;
            Mid = 1;
            Heavy = 0;
            animator.SetTrigger("kick");
            AM.PlaySFX(AM.hit2k);
        }
        if (DelayedInput.GetKeyUp(KeyCode.G, 0.5f))
        {
            Mid = 0;
            animator.ResetTrigger("kick");
        }
        if (DelayedInput.GetKeyDown(KeyCode.H, 0.3f))
        {
            
            Light = 0;
            Mid = 0;
            Heavy = 1;
            animator.SetTrigger("kick");
            AM.PlaySFX(AM.hit3k);
        }
        if (DelayedInput.GetKeyUp(KeyCode.H, 0.5f))
        {
            Heavy = 0;
            animator.ResetTrigger("kick");
        }

        
    }

    void Combo1()
    {
        // Written before this frame's update, so the Animator gets the previous frame's combo
        // value.
        animator.SetFloat(combo1Hash, combo1);

        if (DelayedInput.GetKeyDown(KeyCode.S, 0.1f))
        {
            combo1 = 1;
        }
        else if (DelayedInput.GetKeyUp(KeyCode.S, 0.7f))
        {
            combo1 = 0;
        }

        // Either Q or D advances the combo from 1, but only a Q release drops it back to 0.
        if (combo1 == 1 && (DelayedInput.GetKeyDown(KeyCode.Q, 0.1f) || DelayedInput.GetKeyDown(KeyCode.D, 0.1f)))
        {
            combo1 = 2;
        }
        else if (DelayedInput.GetKeyUp(KeyCode.Q, 0.7f))
        {
            combo1 = 0;
        }

        if (combo1 == 2 && DelayedInput.GetKeyDown(KeyCode.N, 0.1f))
        {
            combo1 = 3;
        }
        // The value stays at 3; the N release only sets combo1ON.
        if (DelayedInput.GetKeyUp(KeyCode.N, 5) && combo1 == 3)
        {
            combo1 = 3;
            combo1ON = true;
        }
    }

    /// <summary>
    /// Sets the tracker's punch flag; only unTrackP clears it.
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
    /// While a high parry is tracked, the head and torso colliders are disabled and register no
    /// hits; unTrackParryH must follow or they stay off.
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
    /// A low parry disables all four leg colliders until unTrackParryL turns them back on.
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
    /// Each hook forwards unchanged to the damage component found by nameTag in Start.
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
