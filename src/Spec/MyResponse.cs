namespace CalvaTo.Spec
{
    /// <summary>
    /// DR レンジ種類
    /// </summary>
    internal enum DRangeType
    {
        /// <summary>
        /// Low is 0, the default value.
        /// </summary>
        Low, Normal, Normal_x2
    }

    /// <summary>
    /// フォーカスモード種類
    /// </summary>
    public enum FocusModeType
    {
        Auto, Manual, OnePush
    }

    /// <summary>
    /// ワンプッシュ AF 結果
    /// </summary>
    public enum OenPushAfResult
    {
        /// <summary>
        /// Comp (0) and Incomp (1) equal MyLens.ONE_PUSH_TRIGGER_COMP and ONE_PUSH_TRIGGER_INCOMP.
        /// </summary>
        Comp, Incomp
    }
}
