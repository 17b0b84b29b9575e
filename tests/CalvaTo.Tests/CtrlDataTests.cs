using Xunit;

namespace CalvaTo.Tests
{
    public class CtrlDataTests
    {
        [Fact]
        public void ShutterLimitsKeepMinAtMostMax()
        {
            var data = new CtrlData();
            data.AEShutterLimitMin = 5;
            Assert.Equal(1, data.AEShutterLimitMin);

            data = new CtrlData();
            data.AEShutterLimitMax = 10;
            data.AEShutterLimitMin = 5;
            data.AEShutterLimitMax = 3;
            Assert.Equal(5, data.AEShutterLimitMin);
            Assert.Equal(5, data.AEShutterLimitMax);
        }

        [Fact]
        public void ApertureLimitsKeepMinAtMostMax()
        {
            var data = new CtrlData();
            data.LensApertureLimitMin = 5;
            Assert.Equal(1, data.LensApertureLimitMin);

            data = new CtrlData();
            data.LensApertureLimitMax = 10;
            data.LensApertureLimitMin = 5;
            data.LensApertureLimitMax = 3;
            Assert.Equal(5, data.LensApertureLimitMin);
            Assert.Equal(5, data.LensApertureLimitMax);
        }

        [Fact]
        public void AutoICFThresholdKeepsInBelowOut()
        {
            var data = new CtrlData();
            data.LensAutoICFThresholdIn = 5;
            Assert.Equal(0, data.LensAutoICFThresholdIn);
            data.LensAutoICFThresholdOut = 0;
            Assert.Equal(1, data.LensAutoICFThresholdOut);

            data.LensAutoICFThresholdOut = 10;
            data.LensAutoICFThresholdIn = 5;
            Assert.Equal(5, data.LensAutoICFThresholdIn);
            Assert.Equal(10, data.LensAutoICFThresholdOut);
        }
    }
}
