using UnityEngine;

/// <summary>
/// Holds one fighter's hurtboxes and, while its punch or kick is in its active frames, lands the
/// current damage once when the fist or foot touches one of the opponent's enabled hurtboxes.
/// </summary>
public class hurtboxTracker1 : MonoBehaviour
{
    public bool trigP;
    public bool trigK;

    public Collider hHead;
    public Collider hTorso;
    public Collider hLegleft;
    public Collider hLegLowleft;
    public Collider hLegright;
    public Collider hLegLowright;

    public Collider fist;
    public Collider foot;
    public hurtboxTracker1 opponent;
    public damage D;

    private NEWhealthManager HM;

    void Start()
    {
        HM = FindObjectOfType<NEWhealthManager>();
    }

    void Update()
    {
        if (trigP && opponent.Touches(fist))
        {
            trigP = false;
            HM.TakeDamage(opponent, D.amount);
        }
        if (trigK && opponent.Touches(foot))
        {
            trigK = false;
            HM.TakeDamage(opponent, D.amount);
        }
    }

    bool Touches(Collider attack)
    {
        foreach (Collider hurtbox in new[] { hHead, hTorso, hLegleft, hLegLowleft, hLegright, hLegLowright })
        {
            if (hurtbox.enabled && hurtbox.bounds.Intersects(attack.bounds))
            {
                return true;
            }
        }
        return false;
    }
}
