/*
 * Holds lens limits and drive constants, and builds a static iris table at construction. The
 * MyLens constructor keeps the entries of a descending fixed-value list that lie between the F1.0
 * and F16 entries and appends a closed entry of 0. It stores the result in IrisInfoTable and sets
 * APERTURE_VALUE_MAX to the table's last index. FindIndexByIrisFixedValue then maps any fixed
 * value to the nearest table entry, so a MyLens must be constructed before either is used.
 */
using System;
using System.Collections.Generic;

namespace CalvaTo.Spec
{
    internal class MyLens
    {
        /// <summary>
        /// Indices 0 and 1 line up with IR_CUT_FILTER_OUT and IR_CUT_FILTER_IN; index 2 has no
        /// constant here.
        /// </summary>
        public readonly string[] IRCutFilterModeStrings = { "Out", "In", "Auto" };

        /// <summary>
        /// Static but assigned in the instance constructor, so every new MyLens rebuilds it with
        /// the same contents.
        /// </summary>
        public static IrisInfo[] IrisInfoTable { get; private set; }

        public const int IRIS_MODE_MANUAL = 0;
        public const int IRIS_MODE_AUTO = 1;

        public const int APERTURE_VALUE_MIN = 0;
        /// <summary>
        /// Not const because it depends on the table: the 32 kept entries plus the closed entry
        /// make it 32. It is 0 until a MyLens exists.
        /// </summary>
        public static int APERTURE_VALUE_MAX;
        public const int APERTURE_VALUE_SMALL_CHANGE = 1;
        public const int APERTURE_VALUE_LARGE_CHANGE = 3;

        public const int ZOOM_DRIVE_MOVE_ABS = 0;
        public const int ZOOM_DRIVE_MOVE_REL = 1;
        public const int ZOOM_DRIVE_MOVE_DIR = 2;

        /// <summary>
        /// Zoom and focus use opposite signs: -1 is WIDE for zoom but FAR for focus.
        /// </summary>
        public const int ZOOM_DRIVE_DIR_WIDE = -1;
        public const int ZOOM_DRIVE_DIR_STOP = 0;
        public const int ZOOM_DRIVE_DIR_TELE = 1;

        public const int ZOOM_DRIVE_POSI_MIN = 0;
        public const int ZOOM_DRIVE_POSI_MAX = 1024;
        public const int ZOOM_DRIVE_POSI_SMALL_CHANGE = 1;
        public const int ZOOM_DRIVE_POSI_LARGE_CHANGE = 8;

        public const int ZOOM_DRIVE_SPEED_MIN = 0;
        public const int ZOOM_DRIVE_SPEED_MAX = 64;
        public const int ZOOM_DRIVE_SPEED_SMALL_CHANGE = 1;
        public const int ZOOM_DRIVE_SPEED_LARGE_CHANGE = 4;
        public const int ZOOM_DRIVE_SPEED_AT_DIRECT_SETTING = 64;

        public const int FOCUS_DRIVE_MOVE_ABS = 0;
        public const int FOCUS_DRIVE_MOVE_REL = 1;
        public const int FOCUS_DRIVE_MOVE_DIR = 2;

        public const int FOCUS_DRIVE_DIR_NEAR = 1;
        public const int FOCUS_DRIVE_DIR_STOP = 0;
        public const int FOCUS_DRIVE_DIR_FAR = -1;

        public const int FOCUS_DRIVE_POSI_MIN = 0;
        public const int FOCUS_DRIVE_POSI_MAX = 3584;
        public const int FOCUS_DRIVE_POSI_SMALL_CHANGE = 1;
        public const int FOCUS_DRIVE_POSI_LARGE_CHANGE = 8;

        public const int FOCUS_DRIVE_SPEED_MIN = 0;
        public const int FOCUS_DRIVE_SPEED_MAX = 64;
        public const int FOCUS_DRIVE_SPEED_SMALL_CHANGE = 1;
        public const int FOCUS_DRIVE_SPEED_LARGE_CHANGE = 4;
        public const int FOCUS_DRIVE_SPEED_AT_DIRECT_SETTING = 64;

        public const int FOCUS_MODE_MANUAL = 0;
        public const int FOCUS_MODE_AUTO = 1;

        public const int ONE_PUSH_TRIGGER_START = 1;
        public const int ONE_PUSH_TRIGGER_COMP = 0;
        public const int ONE_PUSH_TRIGGER_INCOMP = 1;

        public const int IR_CUT_FILTER_OUT = 0;
        public const int IR_CUT_FILTER_IN = 1;

        public const int EF_FOCUS_VALUE_MIN = 0;
        public const int EF_FOCUS_VALUE_MAX = 16383;
        public const int EF_FOCUS_VALUE_SMALL_CHANGE = 1;
        public const int EF_FOCUS_VALUE_LARGE_CHANGE = 100;

        public const int EF_APERTURE_VALUE_MIN = 0;
        public const int EF_APERTURE_VALUE_MAX = 18;  // 1/22
        public const int EF_APERTURE_VALUE_SMALL_CHANGE = 1;
        public const int EF_APERTURE_VALUE_LARGE_CHANGE = 5;

        public const int IRIS_FIXED_VALUE_CLOSE = 0;

        public MyLens()
        {
            var list1 = new List<IrisInfo>();
            var list2 = new IrisInfo[] { // Fixed Value
                    new IrisInfo(524298), // CLOSE
                    new IrisInfo(440878),
                    new IrisInfo(404528), // F1.0

                    new IrisInfo(370727),
                    new IrisInfo(311746),
                    new IrisInfo(262144), // F1.4
                    new IrisInfo(220439),

                    new IrisInfo(185363),
                    new IrisInfo(155869),
                    new IrisInfo(131072), // F2.0
                    new IrisInfo(110219),

                    new IrisInfo(92681),
                    new IrisInfo(77936),
                    new IrisInfo(65536), // F2.8
                    new IrisInfo(55109),

                    new IrisInfo(46340),
                    new IrisInfo(38967),
                    new IrisInfo(32768), // F4.0 
                    new IrisInfo(27554),

                    new IrisInfo(23170),
                    new IrisInfo(19484),
                    new IrisInfo(16384), // F5.6 
                    new IrisInfo(13777),

                    new IrisInfo(11585),
                    new IrisInfo(9742),
                    new IrisInfo(8192), // F8 
                    new IrisInfo(6889),

                    new IrisInfo(5792),
                    new IrisInfo(4871),
                    new IrisInfo(4096), // F11 
                    new IrisInfo(3444),

                    new IrisInfo(2896),
                    new IrisInfo(2436),
                    new IrisInfo(2048), // F16 
                    new IrisInfo(1722),

                    new IrisInfo(1445),
                    new IrisInfo(1218),
                    new IrisInfo(1024), // XF 
                };
            // Indices 2 and 33 pick the F1.0 and F16 entries, so the list must keep its order and
            // length for these bounds to stay right.
            int startFixedValue = list2[2].FixedValue;  // F1.0
            int endFixedValue = list2[33].FixedValue;   // F16
            foreach (var item in list2)
            {
                // The list descends, so this keeps indices 2 through 33, which is 32 entries. It
                // drops the CLOSE entry and the one after it at the top, and the four entries
                // below F16.
                if (startFixedValue >= item.FixedValue && item.FixedValue >= endFixedValue)
                {
                    list1.Add(item);
                }
            }
            var closeItem = new IrisInfo(IRIS_FIXED_VALUE_CLOSE);
            list1.Add(closeItem);
            IrisInfoTable = list1.ToArray();
            APERTURE_VALUE_MAX = IrisInfoTable.Length - 1;
        }

        public static int FindIndexByIrisFixedValue(int fixedValue)
        {
            int minIndex = 0;
            // Linear search for the entry with the smallest absolute difference; on a tie the
            // lower index wins, because only a strictly smaller difference replaces it.
            int minDiff = Math.Abs(IrisInfoTable[0].FixedValue - fixedValue);
            for (int i = 1; i < IrisInfoTable.Length; i++)
            {
                // An exact match cannot be beaten, so the search stops.
                if (minDiff == 0) break;

                int diff = Math.Abs(IrisInfoTable[i].FixedValue - fixedValue);
                if (diff < minDiff)
                {
                    minDiff = diff;
                    minIndex = i;
                }
            }
            // For example, 140000 is 8928 from 131072 but 15869 from 155869, so index 7 (the F2.0
            // entry) is returned; 0 returns the last index, the closed entry.
            return minIndex;    // 完全一致ではないので注意
        }
    }
}
