using UnityEngine;

/// <summary>
/// A parry zone ahead of the fighter: while its parry is in its active frames, an opponent's tracked
/// fist or foot that reaches the zone is caught and its tracking stops, so it lands nowhere.
/// </summary>
public class blockANDparry : MonoBehaviour
{
    public bool trigBP;
    public hurtboxTracker1 opponent;

    private Collider zone;

    void Start()
    {
        zone = GetComponent<Collider>();
    }

    void Update()
    {
        if (trigBP && opponent.trigP && zone.bounds.Intersects(opponent.fist.bounds))
        {
            opponent.trigP = false;
        }
        if (trigBP && opponent.trigK && zone.bounds.Intersects(opponent.foot.bounds))
        {
            opponent.trigK = false;
        }
    }
}
