/*
 * Holds 513 float slots and an update string, which a DMXMessage writes out as its payload. The
 * values start at zero and the string starts empty.
 */
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player
{
    public class DMXProtocol
    {
        public DMXProtocol() {
            this.updateString = "";
            this.dmxValues = new float[513];
            // A new float array already holds zeros, so this call only repeats that state.
            this.ResetToZero();
        }

        public void ResetToZero()
        {
            for (int i = 0; i < 513; i++ )
            {
                this.dmxValues[i] = 0.0F;
            }
        }

        // simply set value to buffer.
        public void SetValue(int index, float val) {
            // There is no range check, so an index outside 0 to 512 throws
            // IndexOutOfRangeException.
            this.dmxValues[index] = val;
        }

        // to read buffer data or debugging purpose.
        public float GetValue(int index) {
            return this.dmxValues[index];
        }

        public void SetUpdateString(string newString) {
            this.updateString = newString;
        }

        public string GetUpdateString() {
            return this.updateString;
        }

        private float[] dmxValues;
        private string updateString;
    }
}
