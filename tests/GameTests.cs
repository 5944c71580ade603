/*
 * Tests drive a game scene through Host, whose Run takes one line of held keys, optionally with a
 * "*N" count, and then check fighter positions, animator parameters, clips, health and camera
 * state. Small helpers read a fighter's x and facing, walk the fighters into reach, feed several
 * lines in order, and capture console output so that played sounds can be asserted as text. Most
 * tests build their own Host. A few call DelayedInput, percentage, NEWhealthManager or a fighter's
 * tracker directly.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's static input, clock and scene, run one
// at a time.
public class GameTests
{
    /// <summary>
    /// World x of the fighter's root, used both for positions and for the separation F2 minus F1.
    /// </summary>
    static float X(Host.Fighter f) => f.root.transform.position.x;

    /// <summary>
    /// The x part of the model's forward direction: near +1 when the model faces +x and near -1
    /// when it faces -x.
    /// </summary>
    static float Facing(Host.Fighter f) => (f.model.transform.rotation * Vector3.forward).x;

    /// <summary>
    /// A scene whose fighters have walked to under one unit apart.
    /// </summary>
    static Host Close()
    {
        // Used by the damage tests so that attacks are close enough to land.
        Host host = new Host();
        host.Run("RightArrow *50");
        return host;
    }

    /// <summary>
    /// Feeds each line to the host in the given order, one Run call per line.
    /// </summary>
    static void Run(Host host, params string[] lines)
    {
        foreach (string line in lines)
        {
            host.Run(line);
        }
    }

    /// <summary>
    /// Swaps Console.Out for a buffer while play runs and then puts it back, so sounds written as
    /// lines such as "sound hit1p" can be compared.
    /// </summary>
    static string Sounds(Action play)
    {
        TextWriter speaker = Console.Out;
        StringWriter heard = new StringWriter();
        Console.SetOut(heard);
        play();
        Console.SetOut(speaker);
        return heard.ToString();
    }

    [Fact]
    public void DelayedInputReportsAPressOncePerDelayForEachKeyAndDelay()
    {
        Input.Hold(new[] { KeyCode.Y });
        // Each delay is tracked on its own, so the 0.1 delay also reports the first press.
        Assert.True(DelayedInput.GetKeyDown(KeyCode.Y, 0.3f));
        Assert.True(DelayedInput.GetKeyDown(KeyCode.Y, 0.1f));
        Input.Hold(new KeyCode[0]);
        Time.Advance(0.2f);
        Input.Hold(new[] { KeyCode.Y });
        // Only 0.2 has passed: this is below the 0.3 delay, so no press is reported, but it covers
        // the 0.1 delay.
        Assert.False(DelayedInput.GetKeyDown(KeyCode.Y, 0.3f));
        Assert.True(DelayedInput.GetKeyDown(KeyCode.Y, 0.1f));
    }

    [Fact]
    public void PercentageGivesTheSideAndTheSeparationInPercent()
    {
        // Start and Update are non-public, so they are invoked through reflection.
        percentage PR = new GameObject("measure").AddComponent<percentage>();
        PR.P1 = new GameObject("fighter 1").transform;
        PR.P2 = new GameObject("fighter 2").transform;
        BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
        PR.P2.position = new Vector3(4, 0, 0);
        typeof(percentage).GetMethod("Start", own).Invoke(PR, null);
        PR.P1.position = new Vector3(5, 0, 0);
        typeof(percentage).GetMethod("Update", own).Invoke(PR, null);
        // The gap was 4 at Start and is now 4 - 5 = -1, and -1 over 4 gives the asserted -25
        // percent. The side values flip sign because P1 now stands to the right of P2.
        Assert.Equal((1f, -1f, -25f), (PR.p1p2, PR.p2p1, PR.X));
    }

    [Fact]
    public void ArenaSelectSwitchesArenasAndHandsOffOnY()
    {
        Host host = new Host();
        levelSelect LS = host.arenas;
        host.Run("RightArrow");
        Assert.True(LS.BasCourt.activeSelf && LS.camBasCourt.activeSelf && !LS.tunnel.activeSelf && !LS.camTunel.activeSelf);
        // The empty line holds no key between the two arrow presses.
        Run(host, "", "LeftArrow");
        Assert.True(LS.tunnel.activeSelf && LS.camTunel.activeSelf && !LS.BasCourt.activeSelf && !LS.camBasCourt.activeSelf);
        Assert.False(host.characterSelect.enabled);
        host.Run("Y");
        Assert.True(host.characterSelect.enabled);
        Assert.False(LS.enabled || LS.camTunel.activeSelf);
    }

    [Fact]
    public void Fighter1MovesWithTheArrows()
    {
        Host host = new Host();
        host.Run("RightArrow *30");
        Assert.Equal(-0.25f, X(host.F1), 3);
        host.Run("LeftArrow *60");
        // Sixty LeftArrow lines move fighter 1 by 2.5 units, from -0.25 to -2.75.
        Assert.Equal(-2.75f, X(host.F1), 3);
    }

    [Fact]
    public void Fighter2MovesWithQAndD()
    {
        Host host = new Host();
        host.Run("Q *30");
        // These numbers mirror fighter 1's test: Q brings fighter 2 to 0.25 and D takes it out to
        // 2.75.
        Assert.Equal(0.25f, X(host.F2), 3);
        host.Run("D *60");
        Assert.Equal(2.75f, X(host.F2), 3);
    }

    [Fact]
    public void MovementStopsAtTheSeparationLimits()
    {
        Host host = new Host();
        host.Run("LeftArrow *200");
        // After 200 lines of moving apart, the gap settles between 6.04 and 6.09.
        Assert.InRange(X(host.F2) - X(host.F1), 6.04f, 6.09f);
        host.Run("Q *300");
        // Three hundred Q lines push fighter 2 just past fighter 1, which leaves a small negative
        // gap.
        Assert.InRange(X(host.F2) - X(host.F1), -0.1f, -0.057f);
    }

    /// <summary>
    /// Jump, crouch, a low parry and the combo from the crouch, a high parry, then each attack key
    /// with its strength, clip and sound.
    /// </summary>
    static void Controls(Host host, Host.Fighter f, string jump, string crouch, string forward, string parry, string attacks, Func<bool> comboFlag)
    {
        // The attack keys are ordered light, mid, heavy punch, then light, mid, heavy kick, so
        // keys[2] is the heavy punch.
        Animator an = f.animator;
        string[] keys = attacks.Split(' ');
        host.Run(jump);
        Assert.Equal("jump", f.clip);
        host.Run(crouch);
        Assert.True(an.GetBool("crouch"));
        host.Run(crouch + " " + parry);
        Assert.Equal("low parry", f.clip);
        // Crouch plus forward is held first alone and then with the heavy punch for eight lines.
        // This gives the combo clip with 20 damage on the tracker.
        Run(host, crouch + " " + forward, crouch + " " + forward + " " + keys[2] + " *8");
        Assert.Equal(("combo", 20f), (f.clip, f.tracker.D.amount));
        // Letting go and waiting 20 lines clears both the crouch and the combo flag.
        Run(host, crouch + " " + forward, "*20");
        Assert.False(an.GetBool("crouch") || comboFlag());
        host.Run(parry);
        Assert.Equal("high parry", f.clip);
        for (int i = 0; i < 6; i++)
        {
            host.Run("*20");
            // Each attack follows 20 idle lines. For example, i = 4 expects the "Mid" float, the
            // kick clip and "sound hit2k".
            string played = Sounds(() => host.Run(keys[i]));
            Assert.Equal(1, an.GetFloat(new[] { "Light", "Mid", "Heavy" }[i % 3]));
            Assert.Equal(i < 3 ? "punch" : "kick", f.clip);
            Assert.Equal("sound hit" + (i % 3 + 1) + (i < 3 ? "p" : "k"), played.Trim());
        }
    }

    [Fact]
    public void Fighter1Controls()
    {
        Host host = new Host();
        host.Run("RightArrow *3");
        Assert.Equal(0.45f, host.F1.animator.GetFloat("velocity"), 3);
        host.Run("LeftArrow *10");
        Assert.Equal(0.55f, host.F1.animator.GetFloat("velocity"), 3);
        // Fighter 1 uses UpArrow, DownArrow, RightArrow and U, then the attacks P O I M L K.
        Controls(host, host.F1, "UpArrow", "DownArrow", "RightArrow", "U", "P O I M L K", () => host.F1.model.GetComponent<AnimatorP1>().combo2ON);
    }

    [Fact]
    public void Fighter2Controls()
    {
        Host host = new Host();
        // Three hundred idle lines are run before fighter 2 moves.
        Run(host, "*300", "Q *3");
        Assert.True(host.F2.animator.GetFloat("velocity") > 0.5f);
        host.Run("D *3");
        Assert.Equal(0.45f, host.F2.animator.GetFloat("velocity"), 3);
        Controls(host, host.F2, "Z", "S", "Q", "T", "V B N F G H", () => host.F2.model.GetComponent<AnimatorP2>().combo1ON);
    }

    [Fact]
    public void AttacksThatReachTakeTheirDamage()
    {
        Host host = Close();
        Run(host, "O", "*30", "M", "*30", "B", "*30");
        // From the parry test, M deals 6, so O deals 8 and fighter 2 ends at 100 - 8 - 6 = 86.
        // Fighter 2's mid punch B also deals 8, which leaves fighter 1 at 92.
        Assert.Equal((92f, 86f), (host.health.healthP1, host.health.healthP2));
    }

    [Fact]
    public void TrackerLandsATrackedAttackOnceAndNeverOnADisabledHurtbox()
    {
        Host host = Close();
        hurtboxTracker1 HT = host.F1.tracker;
        // Sets the tracked attack to the heavy punch, which is worth 12 (100 to 88 below).
        HT.D.heavyPunch();
        HT.opponent.hHead.enabled = false;
        HT.opponent.hTorso.enabled = false;
        HT.trigP = true;
        // With both hurtboxes disabled, five lines pass without damage.
        host.Run("*5");
        Assert.Equal(100, host.health.healthP2);
        HT.opponent.hTorso.enabled = true;
        host.Run("*5");
        Assert.Equal(88, host.health.healthP2);
        Assert.False(HT.trigP);
    }

    [Fact]
    public void HighParryStopsPunchesAndLowParryStopsKicks()
    {
        // T is fighter 2's parry, alone or with S for the low parry. P is a light punch worth 5
        // and M is a light kick worth 6.
        Host host = Close();
        Run(host, "T P", "*30");
        Assert.Equal(100, host.health.healthP2);
        Run(host, "T M", "*30");
        Assert.Equal(94, host.health.healthP2);
        Run(host, "S", "S T M", "S *30");
        Assert.Equal(94, host.health.healthP2);
        Run(host, "S T P", "S *30");
        Assert.Equal(89, host.health.healthP2);
    }

    [Fact]
    public void AnAttackCaughtByAParryStaysSpent()
    {
        Host host = Close();
        // Each attack starts while its matching parry is up, and neither one lands in the 30 lines
        // that follow.
        Run(host, "T", "*4", "P", "*30", "S", "S T", "S *4", "S M", "S *30");
        Assert.Equal(100, host.health.healthP2);
    }

    [Fact]
    public void LosingARoundKnocksDownAndASecondKnocksOut()
    {
        Host host = Close();
        void WinRound(string heavyKick)
        {
            for (int kick = 0; kick < 8; kick++)
            {
                // Each heavy kick is followed by 20 lines, and eight of them finish a round.
                Run(host, heavyKick, "*20");
            }
        }
        WinRound("K");
        Assert.True(host.F2.animator.GetBool("Knock down") && host.F2.border.round1Mark.activeSelf);
        WinRound("H");
        Assert.True(host.F1.animator.GetBool("Knock down") && host.F1.border.round1Mark.activeSelf);
        WinRound("K");
        Assert.True(host.F2.animator.GetBool("Knock out") && host.F2.border.round2Mark.activeSelf);
        // Fighter 1 has lost only one round, so it is not knocked out.
        Assert.False(host.F1.animator.GetBool("Knock out") || host.F1.border.round2Mark.activeSelf);
    }

    [Fact]
    public void HealthRefillsBothOnAKnockdownAndStopsCountingAfterTwoRounds()
    {
        Host host = new Host();
        host.Run("");
        NEWhealthManager HM = host.health;
        HM.TakeDamage(host.F1.tracker, 30);
        HM.TakeDamage(host.F2.tracker, 100);
        // After the second call, both bars read 100 again even though 30 was dealt first, because
        // the knockdown refills both.
        Assert.Equal((1, 0, 100f, 100f), (HM.roundCounterP1, HM.roundCounterP2, HM.healthP1, HM.healthP2));
        HM.TakeDamage(host.F1.tracker, 100);
        HM.TakeDamage(host.F2.tracker, 100);
        HM.TakeDamage(host.F1.tracker, 100);
        // The last call does not raise roundCounterP2 to 2, because counting stops once
        // roundCounterP1 has reached 2.
        Assert.Equal((2, 1, 100f, 100f), (HM.roundCounterP1, HM.roundCounterP2, HM.healthP1, HM.healthP2));
    }

    [Fact]
    public void CameraCentresDolliesAndTurnsTheModels()
    {
        Host host = new Host();
        host.Run("RightArrow *30");
        Transform cam = host.mainCamera.transform;
        Assert.Equal((X(host.F1) + X(host.F2)) / 2, cam.position.x, 3);
        Assert.True(cam.position.z < -5);
        // The two models face each other.
        Assert.True(Facing(host.F1) > 0.9f && Facing(host.F2) < -0.9f);
        host.Run("RightArrow *60");
        // Sixty more lines carry fighter 1 past fighter 2, so both facings swap.
        Assert.True(Facing(host.F1) < -0.9f && Facing(host.F2) > 0.9f);
    }

    [Fact]
    public void SliderSetsTheFieldOfViewWithinItsLimits()
    {
        Host host = new Host();
        host.Run("slider 90");
        Assert.Equal(90, Camera.main.fieldOfView);
        host.Run("slider 200");
        // A value of 200 is capped at 150.
        Assert.Equal(150, Camera.main.fieldOfView);
    }

    [Fact]
    public void DecorSpinsAroundItsForwardAxis()
    {
        Host host = new Host();
        host.Run("*40");
        Quaternion q = host.decor.transform.rotation;
        Assert.Equal((0f, 0f), (q.x, q.y));
        // q.z = sin(θ/2) = sin(0.5°), so after 40 lines the decor has turned 1° about z alone.
        Assert.Equal(Math.Sin(0.5 * Math.PI / 180), q.z, 4);
    }

    [Fact]
    public void MusicPlaysFromTheStart()
    {
        Host host = new Host();
        // Exactly one sound, the background music, is written during the first two lines.
        Assert.Equal("sound background2", Sounds(() => host.Run("*2")).Trim());
    }
}
