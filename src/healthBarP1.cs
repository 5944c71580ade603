using UnityEngine;

/// <summary>
/// Fighter 1's health bar border: shows a mark for each round fighter 1 has lost.
/// </summary>
public class healthBarP1 : MonoBehaviour
{
    public GameObject round1Mark;
    public GameObject round2Mark;

    public void round1()
    {
        round1Mark.SetActive(true);
    }
    public void round2()
    {
        round2Mark.SetActive(true);
    }
}
