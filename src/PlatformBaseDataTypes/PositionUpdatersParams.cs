/*
 * Defines parameter holders for position updaters: a linear one, a linear one with vertical
 * physics values, a sinusoidal variant of the linear one, and a circular one. All of them derive
 * from an empty class, so a caller can hold any of them through one reference. Each class has a
 * parameterless constructor that leaves fields at their defaults, and a full constructor that
 * assigns every field. The derived linear types pass the five shared values up to the linear
 * constructor before setting their own.
 */
using System;
using Microsoft.Xna.Framework;

namespace PlatformBaseDataTypes
{
    /// <summary>
    /// Declares no members; it only gives every parameter type below a common base.
    /// </summary>
    public class IPositionUpdaterParams
    {

    }

    public class LinearPositionUpdaterParams : IPositionUpdaterParams
    {
        public Vector2 InitialPosition;
        public float   Speed;
        public Vector2 Limit1;
        public Vector2 Limit2;
        public bool    BiDir;
        /// <summary>
        /// Leaves the Vector2 fields at zero, Speed at 0 and BiDir false, for callers that fill the
        /// fields afterwards.
        /// </summary>
        public LinearPositionUpdaterParams() : base()
        {
        }
        public LinearPositionUpdaterParams(Vector2 a_initialPosition, float a_speed, Vector2 a_limit1, Vector2 a_limit2, bool a_biDir)
        : base() 
        {
            InitialPosition = a_initialPosition;
            Speed = a_speed;
            Limit1 = a_limit1;
            Limit2 = a_limit2;
            BiDir = a_biDir;
        }
    }


    public class LinearPositionUpdaterVPhysicsParams : LinearPositionUpdaterParams
    {
        public float Mass;
        public float Gravity;
        public float Impulse;
        public float StartImpulseRatio;
        public int   MinSpeed;
        public int   MaxSpeed;
        public bool  Assistance;
        public float RoofY;

        public LinearPositionUpdaterVPhysicsParams () : base ()
        {
        }
        
        /// <summary>
        /// The first five arguments go to the linear base constructor; only the eight remaining
        /// ones are assigned here.
        /// </summary>
        public LinearPositionUpdaterVPhysicsParams(Vector2 a_initialPosition, float a_speed, Vector2 a_limit1, Vector2 a_limit2, bool a_biDir,
            float a_mass, float a_gravity, float a_impulse, float a_startImpulseRatio, int a_minSpeed, int a_maxSpeed, bool a_assistance, float a_roofY)
            : base (a_initialPosition, a_speed, a_limit1, a_limit2, a_biDir) 
        {
            Mass = a_mass;
            Gravity = a_gravity;
            Impulse = a_impulse;
            StartImpulseRatio = a_startImpulseRatio;
            MinSpeed = a_minSpeed;
            MaxSpeed = a_maxSpeed;
            Assistance = a_assistance;
            RoofY = a_roofY;
        }
    }

    public class SinusoidalPositionUpdaterParams : LinearPositionUpdaterParams
    {
        public float Range;
        public float SinSpeed;

        public SinusoidalPositionUpdaterParams() : base()
            {}
        /// <summary>
        /// Chains the five linear values to the base constructor, then sets the two sinusoid
        /// values.
        /// </summary>
        public SinusoidalPositionUpdaterParams(Vector2 a_initialPosition, float a_speed, Vector2 a_limit1, Vector2 a_limit2, bool a_biDir, float a_range, float a_sinSpeed)
            : base(a_initialPosition, a_speed, a_limit1, a_limit2, a_biDir) {
            Range = a_range;
            SinSpeed = a_sinSpeed;
        }
    }

    public class CircularPositionUpdaterParams : IPositionUpdaterParams
    {
        public double StartAngle;
        public double SpeedAngle;
        public float  DistanceToParentPivot;
        public ECircularPlatformType CircularPlatformType;

        public CircularPositionUpdaterParams() : base()
        {
        }

        public CircularPositionUpdaterParams(double a_startAngle, double a_speedAngle, float a_distanceToParentPivot, ECircularPlatformType a_eCircularPlatformType) 
        : base()
        {
            StartAngle = a_startAngle;
            SpeedAngle = a_speedAngle;
            DistanceToParentPivot = a_distanceToParentPivot;
            CircularPlatformType = a_eCircularPlatformType;
        }

        /// <summary>
        /// Copies all four fields from a_source; they are value types, so the new object shares no
        /// state with it. A null a_source throws NullReferenceException.
        /// </summary>
        public CircularPositionUpdaterParams (CircularPositionUpdaterParams a_source) : base()
        {
            StartAngle = a_source.StartAngle;
            SpeedAngle = a_source.SpeedAngle;
            DistanceToParentPivot = a_source.DistanceToParentPivot;
            CircularPlatformType = a_source.CircularPlatformType;
        }
    }
}
