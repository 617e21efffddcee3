/// C# mathematical utilties



namespace GarreLio.MathHelper
{
    public class SELREVEXMathHelper
    {
        /// <summary>
        /// Scales a value that has a Min and Max from a desired range to
        /// a new range.  Very handy for scaling functions that need to take 
        /// input from a constantly shifting range, like volume, without using if logic.
        /// http://www.arduino.cc/en/Reference/Map
        /// https://github.com/LuaDist/processing/blob/master/core/src/processing/core/PApplet.java
        /// Receives the values and scales them between the minimum and maximum range specified.
        /// Returns: float representing the scaled value sent.
        /// </summary>
        /// <param name="value">
        /// Should always be a float  
        /// Value to be scaled.
        /// </param>
        /// <param name="scaleMin">
        /// float
        /// Minimum value of the scale.
        /// </param>
        /// <param name="scaleMax">
        /// float
        /// Maximum value of the scale.
        /// </param>
        /// <param name="newMin">
        /// float
        /// Minimum value of the new range to be scaled to.
        /// </param>
        /// <param name="newMax">
        /// float
        /// Maximum value of the new range to be scaled to.
        /// </param>
        public static float Scale(float value, float scaleMin, float scaleMax, float newMin, float newMax)
        {
            // Returns 0 when scaleMin equals scaleMax, a source range that would divide by zero.
            if (scaleMax == scaleMin)
            {
                return 0;
            }

            // Linear map: value 5 from 0..10 to 0..100 gives 5 / (10 / 100) + 0 = 50.
            return (value - scaleMin) / ((scaleMax - scaleMin) / (newMax - newMin)) + newMin;
        }
    }
}
