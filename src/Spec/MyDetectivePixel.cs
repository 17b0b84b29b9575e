namespace CalvaTo.Spec
{
    /// <summary>
    /// 虫食い欠陥補正
    /// </summary>
    internal static class MyDetectivePixel
    {
        /// <summary>
        /// 検出モード：初期化
        /// </summary>
        public const int DETECT_SWITCH_NEW = 0;

        /// <summary>
        /// 検出モード：追記
        /// </summary>
        public const int DETECT_SWITCH_APPEND = 1;

        /// <summary>
        /// 欠陥画素補正検出しきい値（最小）
        /// </summary>
        public const int DETECT_WHITE_VALUE_MIN = 0;

        /// <summary>
        /// 欠陥画素補正検出しきい値（最大）
        /// </summary>
        public const int DETECT_WHITE_VALUE_MAX = 4095;

        /// <summary>
        /// 欠陥画素補正検出しきい値（小変化量）
        /// </summary>
        public const int DETECT_WHITE_VALUE_SMALL_CHANGE = 1;

        /// <summary>
        /// 欠陥画素補正検出しきい値（大変化量）
        /// </summary>
        public const int DETECT_WHITE_VALUE_LARGE_CHANGE = 64;

        /// <summary>
        /// 座標指定：座標 X（最小）
        /// </summary>
        public const int COORDINATE_X_MIN = 0;

        /// <summary>
        /// 座標指定：座標 X（最大）
        /// </summary>
        public const int COORDINATE_X_MAX = 1919;

        /// <summary>
        /// 座標指定：座標 X（小変化量）
        /// </summary>
        public const int COORDINATE_X_SMALL_CHANGE = 1;

        /// <summary>
        /// 座標指定：座標 X（大変化量）
        /// </summary>
        public const int COORDINATE_X_LARGE_CHANGE = 16;

        /// <summary>
        /// 座標指定：座標 Y（最小）
        /// </summary>
        public const int COORDINATE_Y_MIN = 0;

        /// <summary>
        /// 座標指定：座標 Y（最大）
        /// </summary>
        public const int COORDINATE_Y_MAX = 1079;

        /// <summary>
        /// 座標指定：座標 Y（小変化量）
        /// </summary>
        public const int COORDINATE_Y_SMALL_CHANGE = 1;

        /// <summary>
        /// 座標指定：座標 Y（大変化量）
        /// </summary>
        public const int COORDINATE_Y_LARGE_CHANGE = 16;

        /// <summary>
        /// Delete All　パラメータ１
        /// </summary>
        public const int DELETE_ALL_PARAM1 = 1;

        /// <summary>
        /// 座標指定取得モード
        /// </summary>
        public const int GET_MODE_FACTORY_USER_with_COORD = 1;

        /// <summary>
        /// 座標指定取得モード
        /// </summary>
        public const int GET_MODE_USER_ONLY_with_COORD = 2;

        /// <summary>
        /// 座標指定取得モード
        /// </summary>
        public const int GET_MODE_FACTORY_USER_with_REGION = 3;

        /// <summary>
        /// 座標指定取得モード
        /// </summary>
        public const int GET_MODE_USER_ONLY_with_REGION = 4;
    }
}
