/*
 * Wraps one iris fixed value, set once by the constructor and read-only afterwards.
 */
namespace CalvaTo.Spec
{
    /// <summary>
    /// 絞りテーブルの 1 項目（アイリス固定値）
    /// </summary>
    internal class IrisInfo
    {
        public int FixedValue { get; }

        public IrisInfo(int fixedValue)
        {
            FixedValue = fixedValue;
        }
    }
}
