/*
 * Converts between decibels and linear amplitude gain on the 20·log10 scale.
 */
using System;

namespace CalvaTo.Common.Parameter {
    public class GainParam {

        public static double DecibelsToGain(double decibels) {
            // For example, 0 dB gives 1 and 6 dB gives about 1.995.
            return Math.Pow(10.0, decibels / 20.0);
        }

        public static double GainToDecibels(double gain) {
            // A gain of 0 gives negative infinity.
            return 20.0 * Math.Log10(gain);
        }

    }
}
