using System;

namespace Game
{
    internal static class ProgramUtil
    {
        /// <summary>
        /// A steady clock in milliseconds, which the wall clock changing does not move.
        /// </summary>
        public static long GetMillis()
        {
            return Environment.TickCount64;
        }

        /// <summary>
        /// The bearing in degrees, 0 to 360, of the offset (dx, dz): 0 is north (dz below 0), 90
        /// west, 180 south and 270 east. Minus its sine and cosine give the screen direction.
        /// </summary>
        public static double ATanFull(int dx, int dz)
        {
            double angle = Math.Atan2(-dx, -dz) * Constant.INVERSE_RAD_VALD;
            return angle < 0 ? angle + 360 : angle;
        }
    }
}
