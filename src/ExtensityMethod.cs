using UnityEngine;

namespace ExtensityMethodLibrary
{
    public static class ExtensityMethod
    {
        /// <summary>
        /// Equal within a hundredth.
        /// </summary>
        public static bool FloatEqule(this float a, float b)
        {
            return Mathf.Abs(a - b) < 0.01f;
        }
    }
}
