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
        static bool editorTiming;
        /// <summary>The frame's delta, or a fixed editor step once SetEditorTiming was called this frame.</summary>
        public static float DeltaTime { get { return editorTiming ? 0.01f : Time.deltaTime; } }
        public static void SetEditorTiming() { editorTiming = !Application.isPlaying; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class LabelAttribute : PropertyAttribute
    {
        public string Tooltip;
    }
}
