// Stands in for the Unity engine (not rebuilt here): frame and physics time, maths, input, log and
// saved settings. The host sets the frame time and stands in for the keyboard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; set; }
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Mathf
    {
        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttonsDown.Contains(buttonName);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Nothing saves a setting here, so every key reads as never saved.
    public static class PlayerPrefs
    {
        public static int GetInt(string key)
        {
            return 0;
        }
    }
}
