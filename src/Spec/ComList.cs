/*
 * Gives each camera setting or action a fixed integer, grouped by name prefix into number ranges.
 * AE_, WB_ and Image_ members run from 2 to 54, Current members from 55, Lens_ in the 60s and 70s,
 * OSD_ in the 90s, Camera_ from 100, DefectivePixel_ from 200, EFLens_ from 300 and system items
 * from 700.
 */
namespace CalvaTo.Spec
{
    /// <summary>
    /// コマンド参照用
    /// </summary>
    internal enum ComList
    {
        /// <summary>
        /// Every value is written out, so members can be reordered or added without shifting
        /// others. Skipped numbers such as 16 to 18 or 31 to 34 belong to no member.
        /// </summary>
        VideoFormat = 1,
        AE_GainMode = 2,
        AE_GainValue = 3,
        AE_MaxGain = 4,
        AE_ShutterMode = 5,
        AE_ShutterValue = 6,
        AE_ShutterLimit = 7,
        AE_MeteringMode = 8,
        AE_SpotBlock = 9,
        AE_AeSpeed = 10,
        AE_ExpCompValue = 11,
        AE_FlickerCancel = 12,
        AE_GainValuePlusMinus = 13,
        AE_ShutterSpeedPlusMinus = 14,
        AE_IrisPlusMinus = 15,
        AE_HighSensitivityMode = 19,

        WB_WbMode = 20,
        WB_ManualBank = 21,
        WB_ManualRGain = 22,
        WB_ManualBGain = 23,
        WB_OnePushTrigger = 24,
        WB_AutoFunc = 25,
        WB_PresetFunc = 26,
        WB_PresetTemp = 27,
        WB_LbShift = 28,
        WB_CcShift = 29,

        Image_EdgeLevel = 30,
        Image_Gamma = 35,
        Image_Knee = 36,
        Image_MasterPedestal = 37,
        Image_PedestalR = 38,
        Image_PedestalG = 39,
        Image_PedestalB = 40,
        Image_GainR = 41,
        Image_GainG = 42,
        Image_GainB = 43,
        Image_DRange = 44,
        Image_ColorSaturation = 45,
        Image_CyanSuppression = 46,
        Image_ColorAdjustment = 47,
        Image_OutputRange = 49,
        Image_2DNR = 50,
        Image_ColorCorrection = 52,
        Image_ColorSuppression = 53,
        Image_ColorSpace = 54,

        /// <summary>
        /// These Current members sit at 55 to 59, between the Image_ and Lens_ blocks despite their
        /// AE_ and WB_ prefixes, so a prefix alone does not give the range.
        /// </summary>
        AE_CurrentGain = 55,
        AE_CurrectShutter = 56,
        AE_CurrentAperture = 57,
        WB_CurrentRedGain = 58,
        WB_CurrentBlueGain = 59,
        AE_DC_IrisMode = 61,

        Lens_MaximunAperture = 63,
        Lens_ApertureValue = 64,
        Lens_ApertureLimit = 65,
        Lens_ZoomDrive = 66,
        Lens_FocusDrive = 67,
        Lens_FocusMode = 68,
        Lens_OnePushTrigger = 69,
        Lens_CurrentZoomSpeed = 71,
        Lens_CurrentFocusSpeed = 72,
        Lens_AFFrame = 73,
        Lens_CurrentICFPosition = 74,
        Lens_IRCutFilterMode = 75,
        Lens_AutoICFThreshold = 76,
        /// <summary>
        /// Numbered inside the Lens_ block although its prefix is AE_.
        /// </summary>
        AE_DC_IrisResponseSpeed = 77,
        Lens_CurrentZoomPosition = 78,
        Lens_CurrentFocusPosition = 79,

        OSD_Up = 90,
        OSD_Down = 91,
        OSD_R = 92,
        OSD_L = 93,
        OSD_Center = 94,
        OSD_MenuColor = 95,
        OSD_SelectColor = 96,
        OSD_Off = 99,

        Camera_SetPreset=100,
        Camera_PresetDataReflect=101,
        Camera_LTCMode = 103,
        Camera_LTCReset = 104,
        Camera_GenLock_VOffset = 106,
        Camera_GenLock_HOffset = 107,
        Camera_HFlip = 110,
        Camera_VFlip = 111,
        Camera_TestPattern = 120,
        Camera_CrossLinePosition = 121,
        Camera_Audio_Gain = 130,

        Camera_FPGATemperature = 180,
        Camera_HighTemperatureLog = 185,

        /// <summary>
        /// DefectivePixel_ members use the consecutive numbers 200 to 204.
        /// </summary>
        DefectivePixel_Detect = 200,
        DefectivePixel_Add = 201,
        DefectivePixel_Delete = 202,
        DefectivePixel_DeleteAll = 203,
        DefectivePixel_Get = 204,

        EFLens_LensStatus = 300,
        EFLens_FocusValue = 310,
        EFLens_CurrentFocus = 311,
        EFLens_ApertureValue = 320,
        EFLens_CurrentAperture = 321,
        EFLens_MaximumAperture = 322,
        EFLens_PassthroughMode = 339,

        System_Init = 700,
        System_Save = 705,
        /// <summary>
        /// 721 is also the number inside FactoryCommand.GET_VERSION_INFO, "GU 721".
        /// </summary>
        Version_Info = 721,
        System_SystemIformation = 722,
        System_Baudrate = 725,
        SDI_Compatibility_Mode = 750,
        User_String = 770,
        User_String_Clear = 771,

        /// <summary>
        /// VideoFormatEx and FactoryReset lie outside every grouped range.
        /// </summary>
        VideoFormatEx = 1001,

        FactoryReset = 9999,
   }
}
