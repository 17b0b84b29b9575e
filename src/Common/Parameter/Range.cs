/*
 * Holds an inclusive interval whose bounds are put in order when it is built, and clamps values
 * into it or tests whether they lie inside.
 */
using System;

namespace CalvaTo.Common.Parameter {

    public class Range<T> where T : IComparable<T> {

        public Range(T a, T b) {
            // The arguments may come in either order; equal arguments take the else branch and
            // give Min == Max.
            if (a.CompareTo(b) < 0) {
                this.Min = a;
                this.Max = b;
            } else {
                this.Min = b;
                this.Max = a;
            }
        }

        public T Min { get; protected set; }
        public T Max { get; protected set; }

        /// <summary>
        /// For example, with Range(5, 1), 7 returns 5, 0 returns 1, and 3 returns 3.
        /// </summary>
        public T Clipped(T val) {
            if (val.CompareTo(this.Min) < 0) {
                return this.Min;
            } else if (0 < val.CompareTo(this.Max)) {
                return this.Max;
            } else {
                return val;
            }
        }

        /// <summary>
        /// Both ends count as inside.
        /// </summary>
        public bool Include(T val) {
            if (val.CompareTo(this.Min) < 0) {
                return false;
            } else if (0 < val.CompareTo(this.Max)) {
                return false;
            } else {
                return true;
            }
        }
    }

}
