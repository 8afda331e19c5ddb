using System;

namespace NAudio.Utils
{
    /// <summary>
    /// Converting Linear units to and from Decibel scales
    /// NAudio works almost exclusively in Linear units
    /// </summary>
    internal class Decibels
    {
        /// <summary>
        /// This is 20/ln 10, so the result is 20·log10(lin). 0.5 gives about -6.02 dB, 0 gives
        /// -Infinity and a negative value gives NaN.
        /// </summary>
        private const double LOG_2_DB = 8.685889638065037;
        /// <summary>
        /// This is ln 10/20, the inverse of LOG_2_DB: -6.02 dB gives about 0.5.
        /// </summary>
        private const double DB_2_LOG = 0.11512925464970228;

        /// <summary>
        /// Convert raw linear audio (in range -1 to 1) to decibels
        /// (can return Infinity or NaN)
        /// </summary>
        public static double LinearToDecibels(double lin)
        {
            return Math.Log(lin) * LOG_2_DB;
        }

        /// <summary>
        /// Convert decibels to raw linear level
        /// </summary>
        public static double DecibelsToLinear(double dB)
        {
            return Math.Exp(dB * DB_2_LOG);
        }
    }
}
