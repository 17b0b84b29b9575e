namespace CalvaTo.Spec
{
    /// <summary>
    /// 映像フォーマットの楕円モード
    /// </summary>
    public enum MyVideoResponseMode
    {
        /// <summary>
        /// None is 0, the default value of this enum.
        /// </summary>
        None,                   // 変更不可
        Horizontal,             // 水平のみ変更可
        Vertical,               // 垂直のみ変更可
        Full                    // 無条件に変更可
    }
}
