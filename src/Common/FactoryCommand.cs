namespace CalvaTo.Common
{
    /// <summary>
    /// 工場調整コマンド送受信文字列
    /// </summary>
    public class FactoryCommand
    {
        /// <summary>
        /// コマンド属性 - 送信
        /// </summary>
        public static readonly string SEND = "SFA";

        /// <summary>
        /// コマンド属性 - 受信
        /// </summary>
        public static readonly string GET = "GFA";

        /// <summary>
        /// 虫食い画素補正　検知しきい値レベル（最小）
        /// </summary>
        public static readonly int DETECT_DEFRCT_VALUE_MIN = 0;

        /// <summary>
        /// 虫食い画素補正　検知しきい値レベル（最大）
        /// </summary>
        public static readonly int DETECT_DEFRCT_VALUE_MAX = 4095;

        /// <summary>
        /// 虫食い画素補正　検知しきい値レベル（小変化量）
        /// </summary>
        public static readonly int DETECT_DEFRCT_VALUE_SMALL_CHANGE = 1;

        /// <summary>
        /// 虫食い画素補正　検知しきい値レベル（大変化量）
        /// </summary>
        public static readonly int DETECT_DEFRCT_VALUE_LARGE_CHANGE = 64;

        /// <summary>
        /// バージョン情報取得
        /// </summary>
        public static readonly string GET_VERSION_INFO = "GU 721";

        /// <summary>
        /// バージョン情報取得（私製）
        /// </summary>
        public static readonly string GET_VERSION_INFO_PRIVATE = "GVI";

        /// <summary>
        /// バージョン情報取得（私製）
        /// </summary>
        public static readonly int GVI_PARAM_FIRMWARE = 1;

        /// <summary>
        /// バージョン情報取得（私製）
        /// </summary>
        public static readonly int GVI_PARAM_FPGA = 2;

        /// <summary>
        /// 絞り調整：ホール素子値調整
        /// </summary>
        public const string SEND_IRIS_ADJ_HALL_START = "SFA 10 1";

        /// <summary>
        /// 絞り調整：ターゲットレベル値調整
        /// </summary>
        public const string SEND_IRIS_ADJ_TARGET_START = "SFA 10 2";

        /// <summary>
        /// 絞り調整：保存指示
        /// </summary>
        public const string GET_IRIS_ADJ_START = "GFA 10";

        /// <summary>
        /// メカカーブ補正:調整準備
        /// </summary>
        public const string SEND_CAM_CURVE_CALIBRATION_PREPARE = "SFA 11 1";

        /// <summary>
        /// メカカーブ補正:調整開始
        /// </summary>
        public const string SEND_CAM_CURVE_CALIBRATION_START = "SFA 11 2";

        /// <summary>
        /// メカカーブ補正:調整停止
        /// </summary>
        public const string GET_CAM_CURVE_CALIBRATION = "GFA 11";

        /// <summary>
        /// 虫食い画素補正が点灯したときの明るさレベル:検出開始
        /// </summary>
        public const string SEND_DETECT_DEFRCT_WHITE = "SFA 100";

        /// <summary>
        /// 虫食い画素補正が点灯したときの明るさレベル:結果保存
        /// </summary>
        public const string GET_DETECT_DEFRCT_WHITE = "GFA 100";


        /// <summary>
        /// FASAVE コマンド
        /// </summary>
        public const string FASAVE = "FASAVE";
    }
}
