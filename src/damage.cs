using UnityEngine;

/// <summary>
/// The damage of the move this fighter is playing; animation events set it as each move starts and
/// reset it when the move ends.
/// </summary>
public class damage : MonoBehaviour
{
    public float amount;

    public void lightPunch()
    {
        amount = 5;
    }
    public void midPunch()
    {
        amount = 8;
    }
    public void heavyPunch()
    {
        amount = 12;
    }
    public void lightKick()
    {
        amount = 6;
    }
    public void midKick()
    {
        amount = 10;
    }
    public void heavyKick()
    {
        amount = 14;
    }
    public void comboDamage()
    {
        amount = 20;
    }
    public void resetDamage()
    {
        amount = 0;
    }
}
