// A stand-in for Unity's engine: cameras, the canvas and the debug GUI; nothing is drawn.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Canvas : Behaviour
    {
    }

    /// <summary>
    /// Where a GUI control would be drawn; nothing is.
    /// </summary>
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public static class GUI
    {
        static float? dragged;

        /// <summary>
        /// The host's call: the player drags the slider to value; the next slider drawn takes it.
        /// </summary>
        public static void Drag(float value)
        {
            dragged = value;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            float shown = dragged ?? value;
            dragged = null;
            return Math.Clamp(shown, leftValue, rightValue);
        }
    }
}
