using UnityEngine;

/// <summary>
/// Named by AnimatorP2 but has no behaviour.
/// </summary>
public class lockZ : MonoBehaviour
{
}
