using UnityEngine;

/// <summary>
/// Spins the object each physics step around whichever axes are switched on.
/// </summary>
public class Rotate : MonoBehaviour
{
   

    public bool Forward = true;
    public bool Up;
    public bool Right;
    public float Speed = 0.025f;
    /// <summary>
    /// Speed is in degrees per FixedUpdate, so the spin rate follows the fixed timestep rather than
    /// the frame rate.
    /// </summary>
    void FixedUpdate()
    {
        if (Up)
            transform.Rotate(Vector3.up, Speed);
        if (Forward)
            transform.Rotate(Vector3.forward, Speed);
        if (Right)
            transform.Rotate(Vector3.right, Speed);
    }
}
