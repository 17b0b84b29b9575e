/*
 * Tests GainParam's decibel and gain conversions, and the argument ordering, clipping and
 * inclusive bounds of Range<int>.
 */
using System;
using CalvaTo.Common.Parameter;
using Xunit;

namespace CalvaTo.Tests
{
    public class ParameterTests
    {
        [Fact]
        public void GainParamConvertsAmplitudeDecibels()
        {
            // 6 dB gives about 1.995 and -20 dB gives 0.1, checked to 3 and 10 places.
            Assert.Equal(1.995, GainParam.DecibelsToGain(6), 3);
            Assert.Equal(0.1, GainParam.DecibelsToGain(-20), 10);
            Assert.Equal(6, GainParam.GainToDecibels(GainParam.DecibelsToGain(6)), 10);
            // Zero gain maps to negative infinity rather than throwing.
            Assert.Equal(double.NegativeInfinity, GainParam.GainToDecibels(0));
        }

        [Fact]
        public void RangeOrdersItsArgumentsAndClips()
        {
            // High-first arguments are swapped, and both ends count as inside.
            var range = new Range<int>(10, 2);

            Assert.Equal(2, range.Min);
            Assert.Equal(10, range.Max);
            Assert.Equal(2, new Range<int>(2, 10).Min);
            Assert.Equal(2, range.Clipped(-5));
            Assert.Equal(7, range.Clipped(7));
            Assert.Equal(10, range.Clipped(11));
            Assert.True(range.Include(2));
            Assert.True(range.Include(10));
            Assert.False(range.Include(1));
            Assert.False(range.Include(11));
        }
    }
}
