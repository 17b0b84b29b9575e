/*
 * Checks that CtrlData clamps out-of-order writes to paired limits, so that a min set above its
 * max or a max set below its min stores the partner value. It also checks that the auto ICF In
 * threshold is kept below Out.
 */
using Xunit;

namespace CalvaTo.Tests
{
    public class CtrlDataTests
    {
        [Fact]
        public void MinMaxLimitsKeepMinAtMostMax()
        {
            // With the defaults 0 and 1, a min of 5 set first stores 1.
            var data = new CtrlData { AEShutterLimitMin = 5, LensApertureLimitMin = 5 };
            Assert.Equal(1, data.AEShutterLimitMin);
            Assert.Equal(1, data.LensApertureLimitMin);

            // Max 10 first, then min 5, stores 5; a max below the min then stores the min.
            data = new CtrlData {
                AEShutterLimitMax = 10, AEShutterLimitMin = 5, LensApertureLimitMax = 10, LensApertureLimitMin = 5,
            };
            Assert.Equal(5, data.AEShutterLimitMin);
            Assert.Equal(5, data.LensApertureLimitMin);
            data.AEShutterLimitMax = 3;
            data.LensApertureLimitMax = 3;
            Assert.Equal(5, data.AEShutterLimitMax);
            Assert.Equal(5, data.LensApertureLimitMax);
        }

        [Fact]
        public void AutoICFThresholdKeepsInBelowOut()
        {
            var data = new CtrlData();
            // An In value above Out is clamped to 0 here, and Out 0 is then raised to 1, so In
            // stays strictly below Out.
            data.LensAutoICFThresholdIn = 5;
            Assert.Equal(0, data.LensAutoICFThresholdIn);
            data.LensAutoICFThresholdOut = 0;
            Assert.Equal(1, data.LensAutoICFThresholdOut);

            // Raising Out first leaves room, so In 5 is stored unchanged.
            data.LensAutoICFThresholdOut = 10;
            data.LensAutoICFThresholdIn = 5;
            Assert.Equal(5, data.LensAutoICFThresholdIn);
            Assert.Equal(10, data.LensAutoICFThresholdOut);
        }
    }
}
