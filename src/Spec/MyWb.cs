/*
 * Defines white balance choices: WbModeInfo pairs a display name with a WbMode. MyWb holds value
 * ranges, display-string arrays and a lookup from mode name to its WbModeInfo.
 */
using System.Linq;

namespace CalvaTo.Spec
{
    /// <summary>
    /// ホワイトバランステーブル設定情報
    /// </summary>
    internal class WbModeInfo
    {
        public string Name { get; }
        public WbMode Mode { get; }

        public WbModeInfo(string inName, WbMode inMode)
        {
            Name = inName;
            Mode = inMode;
        }
    }

    internal class WbManualBank
    {
        public string Name { get; }
        public int Index { get; }

        public WbManualBank(string inName, int inIndex)
        {
            Name = inName;
            Index = inIndex;
        }
    }

    /// <summary>
    /// ホワイトバランス設定
    /// </summary>
    internal class MyWb
    {
        /// <summary>
        /// Instance readonly fields rather than const, so a MyWb instance is needed to read these
        /// ranges.
        /// </summary>
        public readonly int GAIN_MIN = 100;
        public readonly int GAIN_MAX = 1600;
        public readonly int GAIN_SMALL_CHANGE = 1;
        public readonly int GAIN_LARGE_CHANGE = 5;

        public readonly int PRESET_TEMP_MIN = 2500;
        public readonly int PRESET_TEMP_MAX = 15000;
        public readonly int PRESET_TEMP_SMALL_CHANGE = 1;
        public readonly int PRESET_TEMP_LARGE_CHANGE = 100;

        /// <summary>
        /// Shift values span 21 steps from -10 to 10.
        /// </summary>
        public readonly int SHIFT_MIN = -10;
        public readonly int SHIFT_MAX = 10;
        public readonly int SHIFT_SMALL_CHANGE = 1;
        public readonly int SHIFT_LARGE_CHANGE = 2;

        public readonly WbModeInfo[] ModeInfoArray = new WbModeInfo[] {
                                new WbModeInfo("Manual", WbMode.Manual),
                                new WbModeInfo("Auto", WbMode.Auto),
                                new WbModeInfo("Preset", WbMode.Preset)};

        /// <summary>
        /// Five banks, each named by its own index.
        /// </summary>
        public readonly string[] ManualBankStrings = { "0", "1", "2", "3", "4" };

        public readonly string[] AutoFuncStrings = { "Standard", "Outdoor", "Fluorescent" };

        /// <summary>
        /// Index 0 is Custom; the other four entries carry their temperature in the name.
        /// </summary>
        public readonly string[] PresetFuncStrings = { "Custom", "Tungsten (3200 K)", "Daylight (5500 K)", "Cloudy (6500 K)", "Shade (8000 K)" };

        public readonly string[] OnePushTriggerStrings = { "WxH", "W/2xH/2", "W/4xH/4" };

        /// <summary>
        /// ホワイトバランスモード名から設定情報を取得する
        /// </summary>
        /// <param name="name">ホワイトバランスモード名</param>
        /// <returns>ホワイトバランステーブル設定情報</returns>
        public WbModeInfo SelectModeInfoByName(string name)
        {
            // Exact, case-sensitive match on Name. First throws InvalidOperationException when
            // none matches, e.g. "auto", and returns the earliest entry if names repeat.
            return ModeInfoArray.Where(info => info.Name == name).First();
        }
    }
}
