// A stand-in for the Unity engine: input, read from the current frame's input line.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        E,
        Mouse0
    }

    public static class Input
    {
        internal static Dictionary<string, float> now = new Dictionary<string, float>();
        internal static Dictionary<string, float> last = new Dictionary<string, float>();

        public static Vector3 mousePosition => new Vector3(GetAxis("MouseX"), GetAxis("MouseY"), 0f);

        public static float GetAxis(string axisName) => now.GetValueOrDefault(axisName);
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0f;

        /// Held this frame, and not the last.
        public static bool GetButtonDown(string buttonName) => GetButton(buttonName) && last.GetValueOrDefault(buttonName) == 0f;
        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
    }
}
