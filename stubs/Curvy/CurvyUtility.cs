// Replacement for the Curvy spline plug-in's utilities (FluffyUnderware.Curvy.Utils) that src/ calls.
using System;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public enum CurvyUpdateMethod { Update, LateUpdate, FixedUpdate }
}

namespace FluffyUnderware.Curvy.Utils
{
    public static class CurvyUtility
    {
        /// <summary>The frame's delta time; the player has no editor timing.</summary>
        public static float DeltaTime { get { return Time.deltaTime; } }
        public static void SetEditorTiming() { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class LabelAttribute : PropertyAttribute
    {
        public string Tooltip;
    }
}
