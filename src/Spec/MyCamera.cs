namespace CalvaTo.Spec
{
    /// <summary>
    /// カメラのスペック情報
    /// </summary>
    internal static class MyCamera
    {
        public static MyLens Lens { get; private set; }

        public static MyWb Wb { get; private set; }

        /// <summary>
        /// Builds the spec objects. Constructing MyLens rebuilds its static IrisInfoTable and
        /// APERTURE_VALUE_MAX.
        /// </summary>
        public static void Init()
        {
            Lens = new MyLens();
            Wb = new MyWb();
        }
    }
}
