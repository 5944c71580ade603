using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Input's key presses and releases, each reported at most once every delay seconds for each key
/// and delay, so two delays on one key both see the same press.
/// </summary>
public static class DelayedInput
{
    static Dictionary<(KeyCode, float), float> lastDown = new Dictionary<(KeyCode, float), float>();
    static Dictionary<(KeyCode, float), float> lastUp = new Dictionary<(KeyCode, float), float>();

    public static bool GetKeyDown(KeyCode key, float delay)
    {
        return Report(lastDown, key, delay, Input.GetKeyDown(key));
    }

    public static bool GetKeyUp(KeyCode key, float delay)
    {
        return Report(lastUp, key, delay, Input.GetKeyUp(key));
    }

    static bool Report(Dictionary<(KeyCode, float), float> last, KeyCode key, float delay, bool happened)
    {
        if (!happened || (last.TryGetValue((key, delay), out float reported) && Time.time - reported < delay))
        {
            return false;
        }
        last[(key, delay)] = Time.time;
        return true;
    }
}
