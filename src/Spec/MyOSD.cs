/*
 * Eight OSD color names indexed from Black at 0 to White at 7, plus push-mode values 0 and 1.
 */
namespace CalvaTo.Spec
{
    /// <summary>
    /// OSD メニュー操作
    /// </summary>
    internal class MyOSD
    {
        public static string[] ColorStrings = { "Black", "Blue", "Red", "Magenta", "Green", "Cyan", "Yellow", "White" };

        public static readonly int PUSH_SINGLE = 0;
        public static readonly int PUSH_CONTINUOUS = 1;
    }
}
