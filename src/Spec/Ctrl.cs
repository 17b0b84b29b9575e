/*
 * Internal enums numbered implicitly from 0; Spot and Preset both equal 2.
 */
namespace CalvaTo.Spec {

    internal enum AeMeteringType {
        Average,
        CenterWeighted,
        Spot,
        BacklightCompensation
    }

    internal enum WbMode {
        Manual,
        Auto,
        Preset
    }

}
