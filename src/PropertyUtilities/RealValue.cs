namespace BelneLia.Hydraulics.PropertyUtilities
{
    /// <summary>
    /// A real property value of a stream or a phase, in SI units
    /// </summary>
    public class RealValue
    {
        /// <summary>
        /// The "no value" sentinel: the lowest finite double, which no calculation of the library can return
        /// (a correction factor lies in (0, 1], a velocity is many orders of magnitude smaller)
        /// </summary>
        public const double FEMPTY = double.MinValue;

        /// <summary>
        /// The value
        /// </summary>
        public double Value { get; set; }
    }
}
