using System;
using UnityEngine;
using FluffyUnderware.Curvy.Utils;

namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Relative Vector definition
    /// </summary>
    [Serializable]
    public class CurvyVectorRelative
    {
        /// <summary>
        /// Relative Position on a Curvy Spline ranging from 0 to 1
        /// </summary>
        [SerializeField]
        internal float m_Position;
        /// <summary>
        /// Relative Direction on a Curvy Spline
        /// </summary>
        [SerializeField]
        internal int m_Direction = 1;

        /// <summary>
        /// Creates a new RelativeVector
        /// </summary>
        public CurvyVectorRelative()
        {

        }

        /// <summary>
        /// Creates a clone of an CurvyVectorRelative
        /// </summary>
        public CurvyVectorRelative(CurvyVectorRelative org)
        {
            // A direct field copy. It skips the Direction normalisation and the position clamp.
            m_Position = org.m_Position;
            m_Direction = org.m_Direction;
        }

        /// <summary>
        /// Creates a new RelativeVector
        /// </summary>
        public CurvyVectorRelative(float position, int direction)
        {
            // Example: position 1.7 is clamped to 1 by Validate.
            Direction = direction;
            Position = position;
        }

        /// <summary>
        /// Relative Position (0-1)
        /// </summary>
        public float Position
        {
            get { return m_Position; }
            set
            {
                // Validate runs only when the value changes.
                if (m_Position != value)
                {
                    m_Position = value;
                    Validate();
                }
            }
        }         

        /// <summary>
        /// Direction value
        /// </summary>
        /// <remarks>+1 or -1 are only valid values</remarks>
        public int Direction
        {
            get
            {
                return m_Direction;
            }
            set
            {
                if (value != m_Direction)
                {
                    // Any positive value becomes 1, and zero or a negative value becomes -1.
                    // Example: 5 gives 1, 0 gives -1.
                    if (value > 0) m_Direction = 1;
                    else m_Direction = -1;
                }
            }
        }

        

        /// <summary>
        /// Validate position
        /// </summary>
        public virtual void Validate()
        {
            // In relative mode the position is kept within 0..1.
            m_Position = Mathf.Clamp01(m_Position);
        }
        
    }

    /// <summary>
    /// Curvy Vector Definition
    /// </summary>
    [Serializable]
    public class CurvyVector : CurvyVectorRelative
    {
        /// <summary>
        /// The maximum Distance for absolute position mode
        /// </summary>
        public float MaxDistance;

        /// <summary>
        /// Creates a new CurvyVector
        /// </summary>
        public CurvyVector()
        {
            // MaxDistance -1 marks relative mode.
            MaxDistance = -1;
        }

        /// <summary>
        /// Creates a clone of an CurvyVector
        /// </summary>
        public CurvyVector(CurvyVector org)
        {
            // Copies without validating, so an out-of-range position is kept as is.
            MaxDistance = org.MaxDistance;
            m_Position = org.m_Position;
            m_Direction = org.m_Direction;
        }

        /// <summary>
        /// Creates a new CurvyVector
        /// </summary>
        public CurvyVector(float position, int direction) : this(position,direction,-1) { }
        /// <summary>
        /// Creates a new CurvyVector
        /// </summary>
        public CurvyVector(float position, int direction, float maxDistance)
        {
            // MaxDistance is set before Position, so the Position setter clamps against the
            // intended mode.
            MaxDistance = maxDistance;
            Direction = direction;
            Position = position;
        }

        /// <summary>
        /// Switch to Absolute Mode
        /// </summary>
        public void Absolute(float maxDistance)
        {
            // Re-clamps the existing position against the new limit. Example: 40 with maxDistance
            // 25 becomes 25.
            MaxDistance = maxDistance;
            Validate();
        }

        /// <summary>
        /// Switch to relative Mode
        /// </summary>
        public void Relative()
        {
            // Back in relative mode the position is clamped to 0..1. Example: 40 becomes 1.
            MaxDistance = -1;
            Validate();
        }

        /// <summary>
        /// Validate a new MaxDistance
        /// </summary>
        public void Validate(float maxDistance)
        {
            MaxDistance = maxDistance;
            Validate();
        }

        /// <summary>
        /// Validates position
        /// </summary>
        public override void Validate()
        {
            // Only exactly -1 selects relative clamping. Any other value is used as the upper
            // bound.
            if (MaxDistance == -1)
                base.Validate();
            else
                m_Position = Mathf.Clamp(m_Position, 0, MaxDistance);
        }
        
    }
    
    /// <summary>
    ///  A Relative or Absolute range
    /// </summary>
    [Serializable]
    public class CurvyRange
    {
        /// <summary>
        /// Range Modes
        /// </summary>
        public enum RangeMode
        {
            /// <summary>
            /// Range uses relative values (0-1)
            /// </summary>
            Relative,
            /// <summary>
            /// Range uses absolute values (0-Distance)
            /// </summary>
            Absolute,
            /// <summary>
            /// Range uses relative values that are evenly distributed along the spline's distance
            /// </summary>
            NonLinear
        }

        /// <summary>
        /// The Range's mode
        /// </summary>
        public RangeMode Mode;
        /// <summary>
        /// The Range's starting value
        /// </summary>
        public float From;
        /// <summary>
        /// The Range's ending value
        /// </summary>
        public float To;
        /// <summary>
        /// Maximum distance for clamping
        /// </summary>
        /// <remarks><seealso cref="Mode"/> is RangeMode.Absolute</remarks>
        public float MaxDistance;                

        /// <summary>
        /// The default covers the whole spline, 0 to 1, in relative mode. MaxDistance stays 0.
        /// </summary>
        public CurvyRange()
        {
            Mode = RangeMode.Relative;
            From = 0;
            To = 1;
        }

        /// <summary>
        /// Creates a new range
        /// </summary>
        public CurvyRange(RangeMode mode, float from, float to)
        {
            // Values are stored unvalidated. The static factories below call Validate.
            Mode = mode;
            From = from;
            To = to;            
        }

        /// <summary>
        /// Gets the total length of the range
        /// </summary>
        /// <remarks>To-From</remarks>
        public float Length
        {
            // After Validate, To is never below From, so Length is never negative.
            get { return To-From; }
        }

        /// <summary>
        /// Create a new Relative range
        /// </summary>
        /// <returns>New CurvyRange instance</returns>
        public static CurvyRange Relative(float from, float to)
        {
            CurvyRange res = new CurvyRange(CurvyRange.RangeMode.Relative, from, to);
            res.Validate();
            return res;
        }

        /// <summary>
        /// Create a new Absolute range
        /// </summary>
        /// <returns>New CurvyRange instance</returns>
        public static CurvyRange Absolute(float from, float to)
        {
            // MaxDistance starts at To, so Validate leaves the range at its given length.
            CurvyRange res = new CurvyRange(CurvyRange.RangeMode.Absolute, from, to);
            res.Validate(to);
            return res;
        }

        /// <summary>
        /// Create a new NonLinear range
        /// </summary>
        /// <returns>New CurvyRange instance</returns>
        public static CurvyRange NonLinear(float from, float to)
        {
            CurvyRange res = new CurvyRange(CurvyRange.RangeMode.NonLinear, from, to);
            res.Validate();
            return res;
        }

        /// <summary>
        /// Validates From and To
        /// </summary>
        public void Validate(float maxDistance)
        {
            // Stores maxDistance first, so Absolute mode clamps To against it.
            MaxDistance = maxDistance;
            Validate();
        }

        /// <summary>
        /// Validates From and To
        /// </summary>
        public void Validate()
        {
            // From is floored at 0 first, To is capped next, and To is finally raised to From.
            // Example, relative: From 0.8, To 0.3 gives 0.8..0.8. From -0.2, To 1.5 gives 0..1. In
            // Absolute mode From has no upper cap.
            if (From < 0)
                From = 0;
            if (Mode == RangeMode.Absolute)
            {
                if (To > MaxDistance) To = MaxDistance;
            }
            else
            {
                if (From > 1) From = 1;
                if (To > 1) To = 1;
            }
            if (To < From)
                To = From;            
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to CurvyRange return false.
            CurvyRange r = obj as CurvyRange;
            if ((object)r == null)
            {
                return false;
            }

            // Return true if the fields match:
            return Equals(r);
        }
        /// <summary>
        /// Compares a CurvyRange against another
        /// </summary>
        /// <returns>true if equal</returns>
        public bool Equals(CurvyRange with)
        {
            // MaxDistance is not compared. From and To match within Mathf.Approximately.
            return (Mode == with.Mode) && Mathf.Approximately(From, with.From) && Mathf.Approximately(To, with.To);
        }

        public override int GetHashCode()
        {
            // The hash uses the exact field values.
            return new { Mode, From, To }.GetHashCode();
        }
    }

    /// <summary>
    /// Definition for Distributions
    /// </summary>
    [Serializable]
    public class CurvyDistribution
    {
        /// <summary>
        /// Which distribution to use
        /// </summary>
        public enum DistributionMode
        {
            /// <summary>
            /// Evenly distribute control points over the Curvy spline's distance
            /// </summary>
            NonLinear,
            /// <summary>
            /// Evenly distribute control points over the Curvy spline's control points
            /// </summary>
            Distance,
            /// <summary>
            /// Distribute control points depending on the curvature of the Curvy spline
            /// </summary>
            Adaptive
        }

        /// <summary>
        /// The distribution mode
        /// </summary>
        public DistributionMode Mode;
        /// <summary>
        /// Determines the amount of control points to be generated for NonLinear and Distance mode.
        /// </summary>
        public float Step;
        /// <summary>
        /// Determines the minimum distance between control points
        /// </summary>
        public float MinDistance;
        /// <summary>
        /// Determines the curvature limit in Degrees
        /// </summary>
        public float Angle;

        /// <summary>
        /// Creates a new Distribution
        /// </summary>
        public CurvyDistribution()
        {
            // Defaults: distance mode, step 1, minimum distance 0.2, angle 5 degrees.
            Mode = DistributionMode.Distance;
            Step = 1;
            MinDistance = 0.2f;
            Angle = 5;
        }

        /// <summary>
        /// Creates a new Distribution
        /// </summary>
        public CurvyDistribution(DistributionMode mode, float step, float angle, float minDistance)
        {
            Mode = mode;
            Step = step;
            MinDistance = minDistance;
            Angle = angle;
        }

        /// <summary>
        /// Create a non-linear distribution
        /// </summary>
        /// <returns>New CurvyReDistribution</returns>
        public static CurvyDistribution NonLinear(float step)
        {
            // Arguments are in the order step, angle, minDistance, so angle is 0 and minDistance
            // is 5.
            return new CurvyDistribution(DistributionMode.NonLinear,step,0,5);
        }

        /// <summary>
        /// Create a distance-based distribution
        /// </summary>
        /// <returns>New CurvyReDistribution</returns>
        public static CurvyDistribution Distance(float step)
        {
            return new CurvyDistribution(DistributionMode.Distance, step, 0, 5);
        }

        /// <summary>
        /// Create an adaptive distribution
        /// </summary>
        /// <returns>New CurvyReDistribution</returns>
        public static CurvyDistribution Adaptive(float angle, float minDistance)
        {
            // Step -1 is stored for adaptive mode. Validate would raise it to 0.0001.
            return new CurvyDistribution(DistributionMode.Adaptive, -1, angle, minDistance);
        }

        /// <summary>
        /// Validates the distribution
        /// </summary>
        public void Validate()
        {
            // Floors keep all three values positive. Example: a step of 0 becomes 0.0001.
            if (Mathf.Approximately(0, Angle))
                Angle = 0.001f;
            if (MinDistance < 0.001f)
                MinDistance = 0.001f;
            if (Step < 0.0001f)
                Step = 0.0001f;
        }

        public bool Equals(CurvyDistribution with)
        {
            // Compares all four fields within Mathf.Approximately.
            return (Mode == with.Mode) && Mathf.Approximately(Step, with.Step) && Mathf.Approximately(MinDistance, with.MinDistance) && Mathf.Approximately(Angle, with.Angle);
        }

        public override int GetHashCode()
        {
            return new { Mode, Step, MinDistance, Angle }.GetHashCode();
        }
    }

    /// <summary>
    /// Base Class for all Curvy Spline Components
    /// </summary>
    [ExecuteInEditMode]
	public class CurvyComponent : MonoBehaviour
    {
        /// <summary>
        /// Delegate for CurvyComponent Events
        /// </summary>
        public delegate void CurvyComponentEvent(CurvyComponent sender);

        /// <summary>
        /// Determines when the CurvyComponent is updated
        /// </summary>
        [Label(Tooltip="Determines when to update")]
		public CurvyUpdateMethod UpdateIn;

        Transform mTransform;
        
        /// <summary>
        /// Gets the gameobject's Transform Component
        /// </summary>
        public Transform Transform
        {
            get
            {
                // Unity's bool conversion is also false for a destroyed Transform, so the cache is
                // refilled.
                if (!mTransform)
                    mTransform = transform;
                return mTransform;
            }
        }

        /// <summary>
        /// Gets the current update timing
        /// </summary>            
        public float DeltaTime { get { return CurvyUtility.DeltaTime; } }
        
        /// <summary>
        /// Called from <see cref="CurvyController"/> when in Editor or UpdateMethod is late-update.
        /// </summary>
        public virtual void EditorUpdate()
        {
            CurvyUtility.SetEditorTiming();
        }

        /// <summary>
        /// Initializes the CurvyComponent for usage
        /// </summary>
        /// <returns>true if initialization was needed</returns>
        public virtual bool Initialize()
        {
            // The base class needs no setup, so it always reports that none was done.
            return false;
        }

    }
}
