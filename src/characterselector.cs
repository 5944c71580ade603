using UnityEngine;

/// <summary>
/// Character selection; levelSelect switches it on once an arena is confirmed, and it has no
/// behaviour yet.
/// </summary>
public class characterselector : MonoBehaviour
{
}
