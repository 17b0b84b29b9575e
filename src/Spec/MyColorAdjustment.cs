/*
 * Enums naming six adjustable colors and three adjustment kinds; each COUNT equals its member
 * count.
 */
namespace CalvaTo.Spec
{
    /// <summary>
    /// 色補正色
    /// </summary>
    public enum ColorAdjustmentColor {
        MAGENTA,
        RED,
        YELLOW,
        GREEN,
        CYAN,
        BLUE,
        COUNT
    };

    /// <summary>
    /// 色補正種類
    /// </summary>
    public enum ColorAdjustmentType
    {
        HUE,
        SATURATION,
        DEPTH,
        COUNT
    };
}
