/*
 * Checks the Curvy value types and the enum flag helpers without starting the game: vector
 * clamping and direction normalising, range validation and equality, distribution defaults and
 * validation, and setting, clearing and testing flags. The class does not derive from Game, so
 * these tests build their values directly and need no scene, PlayerPrefs file or time steps.
 */
using System;
using FluffyUnderware.Curvy;
using UnityEngine;
using Xunit;

public class CurvyTests
{
    /// <summary>
    /// The members are single bits, so Cab | Shovel is 5 and all three together are 7. None = 0
    /// lets the tests cover the empty flag.
    /// </summary>
    [Flags] enum Parts { None = 0, Cab = 1, Bed = 2, Shovel = 4 }

    [Fact]
    public void VectorsClampTheirPositionToTheirModeAndNormaliseDirection()
    {
        // A relative vector gets position 1.7 and direction 5. The asserts expect the position
        // clamped to the top of 0..1 and the direction reduced to its sign, 1.
        var relative = new CurvyVectorRelative(1.7f, 5);
        Assert.Equal(1, relative.Position);
        Assert.Equal(1, relative.Direction);
        // Zero is not kept as a direction. The assert expects -1 after it is assigned.
        relative.Direction = 0;
        Assert.Equal(-1, relative.Direction);
        // A negative relative position clamps to the bottom of the range, so -0.3 becomes 0.
        relative.Position = -0.3f;
        Assert.Equal(0, relative.Position);

        var vector = new CurvyVector(40, -3, 100);
        Assert.Equal(40, vector.Position);
        vector.Absolute(25);
        Assert.Equal(25, vector.Position);
        // Switching the vector from absolute position 25 back to relative mode gives the relative
        // position 1, as the next assert checks.
        vector.Relative();
        Assert.Equal(1, vector.Position);
        Assert.Equal(-1, new CurvyVector(vector).Direction);
    }

    [Fact]
    public void RangesValidateAndCompareByModeAndBounds()
    {
        // When To lies below From, To is raised to From, so 0.8..0.3 becomes 0.8..0.8 with length
        // 0.
        var relative = CurvyRange.Relative(0.8f, 0.3f);
        Assert.Equal(new[] { 0.8f, 0.8f }, new[] { relative.From, relative.To });
        Assert.Equal(0, relative.Length);
        // Non-linear bounds clamp to 0..1, so -0.2..1.5 becomes 0..1.
        var wide = CurvyRange.NonLinear(-0.2f, 1.5f);
        Assert.Equal(new[] { 0f, 1f }, new[] { wide.From, wide.To });
        var absolute = new CurvyRange(CurvyRange.RangeMode.Absolute, 5, 80);
        // Validate with a length of 50 pulls To down from 80 to 50 and leaves From at 5.
        absolute.Validate(50);
        Assert.Equal(new[] { 5f, 50f }, new[] { absolute.From, absolute.To });
        // The absolute factory does no clamping unless Validate is called, so 3..9 stays as given.
        var unbounded = CurvyRange.Absolute(3, 9);
        Assert.Equal(new[] { 3f, 9f }, new[] { unbounded.From, unbounded.To });
        // A default range compares equal to Relative(0, 1), and it does so through the object
        // overload.
        Assert.True(new CurvyRange().Equals((object)CurvyRange.Relative(0, 1)));
        // Equality needs both the mode and the bounds to match. An absolute 5..50 differs from a
        // relative 5..50, and a string is never equal to a range.
        Assert.False(absolute.Equals(CurvyRange.Relative(5, 50)));
        Assert.False(absolute.Equals((object)"range"));
    }

    [Fact]
    public void DistributionsKeepTheirValuesPositive()
    {
        // Adaptive(0, 0) reports a step of -1 before validation. Validate then raises each value
        // to its small positive minimum: step 0.0001, min distance 0.001 and angle 0.001.
        var adaptive = CurvyDistribution.Adaptive(0, 0);
        Assert.Equal(-1, adaptive.Step);
        adaptive.Validate();
        Assert.Equal(new[] { 0.0001f, 0.001f, 0.001f }, new[] { adaptive.Step, adaptive.MinDistance, adaptive.Angle });
        // Distance(2) comes with angle 0 and min distance 5. NonLinear(2) takes the same defaults,
        // so it equals the constructor given 2, 0, 5 explicitly.
        var distance = CurvyDistribution.Distance(2);
        Assert.Equal(new[] { 2f, 0f, 5f }, new[] { distance.Step, distance.Angle, distance.MinDistance });
        Assert.True(CurvyDistribution.NonLinear(2).Equals(new CurvyDistribution(CurvyDistribution.DistributionMode.NonLinear, 2, 0, 5)));
        // Distributions with the same numbers but different modes are not equal.
        Assert.False(distance.Equals(CurvyDistribution.NonLinear(2)));
    }

    [Fact]
    public void FlagsAreTestedSetAndClearedByValue()
    {
        // Cab | Shovel is 5. The call with several flags is true when any one of them is set:
        // Shovel is present here even though Bed is not.
        var parts = Parts.Cab | Parts.Shovel;
        Assert.True(parts.HasFlag(Parts.Bed, Parts.Shovel));
        Assert.False(parts.HasFlag(Parts.Bed));
        // Testing the empty flag None returns true.
        Assert.True(parts.HasFlag(Parts.None));
        // An empty flag array throws ArgumentNullException. A flag from another enum type, such as
        // KeyCode, throws ArgumentException.
        Assert.Throws<ArgumentNullException>(() => parts.HasFlag(new Enum[0]));
        Assert.Throws<ArgumentException>(() => parts.HasFlag(KeyCode.V));
        // Set adds a bit, turning 5 into 7. Set with false clears a bit, turning 5 into Cab.
        // SetAll on None returns every defined flag, 7.
        Assert.Equal(Parts.Cab | Parts.Bed | Parts.Shovel, parts.Set(Parts.Bed));
        Assert.Equal(Parts.Cab, parts.Set(Parts.Shovel, false));
        Assert.Equal(Parts.Cab | Parts.Bed | Parts.Shovel, Parts.None.SetAll<Parts>());
    }
}
