/*
 * Carries one calibration command together with a channel and fixed slots: six ints, two bools and
 * three floats. The short constructor sets only the command and zeroes every slot, while the long
 * one fills every slot by position.
 */
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player
{
    public struct CamBasedCalibrationParams
    {
        public CamBasedCalibrationCommand command;
        /// <summary>
        /// As public fields of a struct, these are copied with each assignment or by-value pass, so
        /// changing a field on a copy leaves the original untouched.
        /// </summary>
        public int channel, int0, int1, int2, int3, int4, int5;
        public bool bool0, bool1;
        public float float0, float1, float2;

        // Constructors
        public CamBasedCalibrationParams(CamBasedCalibrationCommand co)
        {
            // Every field is assigned explicitly, as a struct constructor must, so the result
            // equals a default value apart from the command.
            this.command = co;
            this.channel = 0;
            this.int0 = 0;
            this.int1 = 0;
            this.int2 = 0;
            this.int3 = 0;
            this.int4 = 0;
            this.int5 = 0;
            this.bool0 = false;
            this.bool1 = false;
            this.float0 = 0f;
            this.float1 = 0f;
            this.float2 = 0f;
        }

        /// <summary>
        /// Arguments map in order: ch to channel, i0 to i5 to int0 to int5, b0 and b1 to bool0 and
        /// bool1, and f0 to f2 to float0 to float2. Swapping two arguments of the same type still
        /// compiles.
        /// </summary>
        public CamBasedCalibrationParams(CamBasedCalibrationCommand co, int ch, int i0, int i1, int i2, int i3, int i4, int i5, bool b0, bool b1, float f0, float f1, float f2)
        {
            this.command = co;
            this.channel = ch;
            this.int0 = i0;
            this.int1 = i1;
            this.int2 = i2;
            this.int3 = i3;
            this.int4 = i4;
            this.int5 = i5;
            this.bool0 = b0;
            this.bool1 = b1;
            this.float0 = f0;
            this.float1 = f1;
            this.float2 = f2;
        }
    }
}
