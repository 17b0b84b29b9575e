/*
 * Holds a set of camera control values, most of them plain integers, and runs MyCamera.Init each
 * time an instance is created. Three pairs keep an order between their two ends inside the
 * setters: the shutter and aperture minimums stay at or below their maximums, and the ICF In
 * threshold stays strictly below Out. Each setter clamps against the other end's current value
 * instead of rejecting input, so the order of assignment matters when loading a pair.
 */
namespace CalvaTo {
    using CalvaTo.Spec;

    /// <summary>
    /// CtrlData
    /// </summary>
    public class CtrlData {
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string UserString { get; set; } = string.Empty;

        public int AEShutterValue { get; set; }


        /// <summary>
        /// A minimum above the current maximum is clamped down to it. With the initial maximum of
        /// 1, setting the minimum to 5 before raising the maximum stores 1, so raise the maximum
        /// first.
        /// </summary>
        private int _AEShutterLimitMin;
        public int AEShutterLimitMin {
            get => _AEShutterLimitMin;
            set
            {
                if (value > _AEShutterLimitMax) {
                    _AEShutterLimitMin = _AEShutterLimitMax;
                }
                else {
                    _AEShutterLimitMin = value;
                }
            }
        }

        /// <summary>
        /// With min 0 and max 1 a new instance already satisfies min ≤ max. A maximum below the
        /// current minimum is raised to it: with min 3, setting max to 2 stores 3.
        /// </summary>
        private int _AEShutterLimitMax = 1;
        public int AEShutterLimitMax {
            get => _AEShutterLimitMax;
            set { 
                if (value < _AEShutterLimitMin) {
                    _AEShutterLimitMax = _AEShutterLimitMin;
                }
                else {
                    _AEShutterLimitMax = value;
                }
            }
        }

        /// <summary>
        /// Unlike the shutter and aperture pairs, the gain value and its limit are not checked
        /// against each other.
        /// </summary>
        public int AEGainValue       { get; set; }
        public int AEGainLimitMax      { get; set; }

        public int LensApertureValue { get; set; }

        /// <summary>
        /// Same clamping as the shutter minimum: never above the current aperture maximum.
        /// </summary>
        private int _LensApertureLimitMin;
        public int LensApertureLimitMin {
            get => _LensApertureLimitMin;
            set
            {
                if (value > _LensApertureLimitMax) {
                    _LensApertureLimitMin = _LensApertureLimitMax;
                }
                else {
                    _LensApertureLimitMin = value;
                }
            }
        }

        /// <summary>
        /// Same clamping as the shutter maximum, starting at 1 and never below the current aperture
        /// minimum.
        /// </summary>
        private int _LensApertureLimitMax = 1;
        public int LensApertureLimitMax {
            get => _LensApertureLimitMax;
            set
            {
                if (value < _LensApertureLimitMin) {
                    _LensApertureLimitMax = _LensApertureLimitMin;
                }
                else {
                    _LensApertureLimitMax = value;
                }
            }
        }
        public int AEDCIrisResponseSpeed { get; set; }
        public int AEExpCompValue        { get; set; }
        public int AESpeed               { get; set; }

        public int WBManualRGain         { get; set; }
        public int WBManualBGain         { get; set; }
        public int WBPresetTemp          { get; set; }
        public int WBLbShift             { get; set; }
        public int WBCcShift             { get; set; }

        public int ColorSuppression      { get; set; }
        public int CyanSuppression       { get; set; }
        public int ColorSaturation       { get; set; }

        public int ImageEdgeLevel        { get; set; }

        public int Image2DNR             { get; set; }

        public int ImageMasterPedestal   { get; set; }
        public int ImagePedestalR        { get; set; }
        public int ImagePedestalG        { get; set; }
        public int ImagePedestalB        { get; set; }
        public int ImageColorBalanceR    { get; set; }
        public int ImageColorBalanceG    { get; set; }
        public int ImageColorBalanceB    { get; set; }
        public int ImageGainR            { get; set; }
        public int ImageGainG            { get; set; }
        public int ImageGainB            { get; set; }

        public int LensZoomDriveSpeed    { get; set; }
        public int LensZoomDrivePosi     { get; set; }

        public int LensFocusDriveSpeed   { get; set; }
        public int LensFocusDrivePosi    { get; set; }

        /// <summary>
        /// In must stay strictly below Out, so a value at or above Out becomes Out - 1. With Out at
        /// 10, setting In to 10 stores 9; with the initial Out of 1, any positive In stores 0.
        /// </summary>
        private int _LensAutoICFThresholdIn;
        public int LensAutoICFThresholdIn {
            get => _LensAutoICFThresholdIn;
            set 
            {
                if (value >= _LensAutoICFThresholdOut) {
                    _LensAutoICFThresholdIn = _LensAutoICFThresholdOut - 1;
                }
                else {
                    _LensAutoICFThresholdIn = value;
                }
            }
        }

        /// <summary>
        /// Out must stay strictly above In, so a value at or below In becomes In + 1. With In at 4,
        /// setting Out to 2 stores 5. Because Out is always greater than In, neither the +1 here
        /// nor the -1 above can overflow.
        /// </summary>
        private int _LensAutoICFThresholdOut = 1;
        public int LensAutoICFThresholdOut {
            get => _LensAutoICFThresholdOut;
            set 
            {
                if (value <= _LensAutoICFThresholdIn) {
                    _LensAutoICFThresholdOut = _LensAutoICFThresholdIn + 1;
                }
                else {
                    _LensAutoICFThresholdOut = value;
                }
            }
        }


        public int EFLensFocusValue { get; set; }
        public int EFLensFocusCurrent { get; set; }
        public int EFLensApertureValue { get; set; }
        public int EFLensApertureCurrent { get; set; }


        public int CrossLineX { get; set; }
        public int CrossLineY { get; set; }

        public int AudioGain { get; set; }


        public int CameraGenLockVOffset { get; set; }
        public int CameraGenLockHOffset { get; set; }

        public int DefectivePixelThreshold { get; set; }
        public int DefectivePixelCoordinateX { get; set; }
        public int DefectivePixelCoordinateY { get; set; }

        public int FactorySDDW { get; set; }

        /// <summary>
        /// カメラ
        /// </summary>
        public CtrlData() {
            // Constructing an instance calls MyCamera.Init, so creating one has effects beyond
            // this object.
            MyCamera.Init();
        }
    }
}
