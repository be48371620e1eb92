using System;
using UnityEngine;


namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Use for <see cref="NetworkNode"/> selection popup
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class NetworkNodeSelectorAttribute : PropertyAttribute
    {

        /// <summary>
        /// Tooltip
        /// </summary>
        public string Tooltip;

        /// <summary>
        /// Adds a tooltip to the inspector field
        /// </summary>
        public NetworkNodeSelectorAttribute(string tooltip)
        {
            // AllowMultiple is false, so a field carries at most one node selector.
            Tooltip = tooltip;
        }
    }

    /// <summary>
    /// Use for <see cref="NetworkEdge"/> selection popup
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class NetworkEdgeSelectorAttribute : PropertyAttribute
    {

        /// <summary>
        /// Tooltip
        /// </summary>
        public string Tooltip;

        /// <summary>
        /// Adds a tooltip to the inspector field
        /// </summary>
        public NetworkEdgeSelectorAttribute(string tooltip)
        {
            // AllowMultiple is false, so a field carries at most one edge selector.
            Tooltip = tooltip;
        }
    }

    /// <summary>
    /// Use for a float that has to be >=0
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class PositiveAttribute : PropertyAttribute
    {
        /// <summary>
        /// Tooltip
        /// </summary>
        public string Tooltip;

        /// <summary>
        /// This overload leaves Tooltip null.
        /// </summary>
        public PositiveAttribute()
        {
        }

        /// <summary>
        /// Adds a tooltip to the inspector field
        /// </summary>
        public PositiveAttribute(string tooltip)
        {
            // The attribute stores the tooltip only. This class shows no clamping to zero or
            // above.
            Tooltip = tooltip;
        }
    }

    /// <summary>
    /// Use for <see cref="float"/> fields that can be clamped inside Range(min/max)
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class RangeExAttribute : PropertyAttribute
    {
        /// <summary>
        /// Tooltip
        /// </summary>
        public string Tooltip;

        /// <summary>
        /// min limit
        /// </summary>
        public float Min;

        /// <summary>
        /// max limit
        /// </summary>
        public float Max;


        /// <summary>
        /// Min and Max are stored as given, and nothing checks that Min is not above Max. Tooltip
        /// stays null in this overload.
        /// </summary>
        public RangeExAttribute(float min, float max)
        {
            Min = min;
            Max = max;
        }

        public RangeExAttribute(float min, float max, string tooltip)
        {
            Min = min;
            Max = max;
            Tooltip = tooltip;
        }
    }

}
