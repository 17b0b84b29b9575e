/*
 * Verifies the camera spec that is built as a side effect of constructing CtrlData. It covers the
 * lens iris table, its aperture maximum, nearest-index lookup by fixed value, and white balance
 * mode selection by name.
 */
using System;
using CalvaTo;
using CalvaTo.Spec;
using Xunit;

namespace CalvaTo.Tests
{
    public class SpecTests
    {
        [Fact]
        public void CtrlDataBuildsTheCameraSpec()
        {
            // Only the constructor's side effect is wanted, so the instance is discarded.
            new CtrlData();

            Assert.NotNull(MyCamera.Lens);
            Assert.NotNull(MyCamera.Wb);
            Assert.Equal(33, MyLens.IrisInfoTable.Length);
            Assert.Equal(404528, MyLens.IrisInfoTable[0].FixedValue);  // F1.0
            Assert.Equal(2048, MyLens.IrisInfoTable[31].FixedValue);   // F16
            Assert.Equal(MyLens.IRIS_FIXED_VALUE_CLOSE, MyLens.IrisInfoTable[32].FixedValue);
            Assert.Equal(32, MyLens.APERTURE_VALUE_MAX);
        }

        /// <summary>
        /// A value between two entries gives the nearer index: 300000 is 11746 from index 2 and
        /// 37856 from index 3.
        /// </summary>
        [Theory]
        [InlineData(262144, 3)]   // exact: F1.4
        [InlineData(300000, 2)]   // between 311746 and 262144, nearer the first
        [InlineData(0, 32)]       // closed
        public void FindIndexByIrisFixedValueAnswersTheNearestIndex(int fixedValue, int index)
        {
            new CtrlData();

            Assert.Equal(index, MyLens.FindIndexByIrisFixedValue(fixedValue));
        }

        [Fact]
        public void SelectModeInfoByNameMatchesExactly()
        {
            var wb = new MyWb();

            Assert.Equal(WbMode.Preset, wb.SelectModeInfoByName("Preset").Mode);
            Assert.Throws<InvalidOperationException>(() => wb.SelectModeInfoByName("manual"));
        }
    }
}
