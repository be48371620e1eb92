using System;
using UnityEngine;


namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Use for <see cref="PCModule"/> selection popup
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class PCModuleSelectorAttribute : PropertyAttribute
    {
        /// <summary>
        /// Message to show if the PointsComputerSource is missing
        /// </summary>
        public string MissingMessage = "Source missing";
    }


}
