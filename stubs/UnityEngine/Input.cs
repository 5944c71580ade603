// A stand-in for Unity's engine: the keyboard and the clock, both fed by the host each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        UpArrow, DownArrow, LeftArrow, RightArrow,
        P, O, I, M, L, K, U, Y,
        Z, S, Q, D, T, V, B, N, F, G, H
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

        /// <summary>
        /// The host's call at the start of each frame: the keys held during this frame.
        /// </summary>
        public static void Hold(IEnumerable<KeyCode> keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKey(string name) => GetKey(Enum.Parse<KeyCode>(name, true));
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }

        /// <summary>
        /// The host's call at the start of each frame; time only grows.
        /// </summary>
        public static void Advance(float frame)
        {
            deltaTime = frame;
            time += frame;
        }
    }
}
