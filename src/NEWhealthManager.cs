using UnityEngine;

/// <summary>
/// Both fighters' health and the rounds each has won: a fighter at 0 loses the round and both
/// refill; once a fighter has won two rounds the match is over and hits no longer count.
/// </summary>
public class NEWhealthManager : MonoBehaviour
{
    public float healthP1 = 100;
    public float healthP2 = 100;
    public int roundCounterP1;
    public int roundCounterP2;

    private hurtboxTracker1 HT1;

    void Start()
    {
        HT1 = GameObject.Find("collidersY").GetComponent<hurtboxTracker1>();
    }

    public void TakeDamage(hurtboxTracker1 hit, float amount)
    {
        if (roundCounterP1 == 2 || roundCounterP2 == 2)
        {
            return;
        }

        if (hit == HT1)
        {
            healthP1 -= amount;
        }
        else
        {
            healthP2 -= amount;
        }

        if (healthP1 <= 0 || healthP2 <= 0)
        {
            if (healthP1 <= 0)
            {
                roundCounterP2++;
            }
            else
            {
                roundCounterP1++;
            }
            healthP1 = 100;
            healthP2 = 100;
        }
    }
}
