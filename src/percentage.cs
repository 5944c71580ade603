using UnityEngine;

/// <summary>
/// Measures the fighters each frame: their x at the start of the frame, which side each is on, and
/// their separation as a percentage of the starting one.
/// </summary>
public class percentage : MonoBehaviour
{
    public Transform P1;
    public Transform P2;

    [HideInInspector]
    public float a;
    [HideInInspector]
    public float b;

    // p1p2 > 0 puts fighter 1 on the right
    [HideInInspector]
    public float p1p2;
    [HideInInspector]
    public float p2p1;

    /// <summary>
    /// 100 at the start, 0 where the fighters meet, below 0 once they have swapped sides.
    /// </summary>
    [HideInInspector]
    public float X;

    private float startDistance;

    void Start()
    {
        startDistance = P2.position.x - P1.position.x;
    }

    void Update()
    {
        a = P1.position.x;
        b = P2.position.x;
        p1p2 = a - b;
        p2p1 = b - a;
        X = p2p1 / startDistance * 100;
    }
}
