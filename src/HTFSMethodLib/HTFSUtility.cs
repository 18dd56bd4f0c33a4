using System;
namespace BelneLia.Hydraulics.HTFSMethodLib
{
    /// <summary>
    /// Utilities of pipe flow calculation
    /// </summary>
    public class HTFSUtility
    {
        /// <summary>
        /// The flow area of a round pipe
        /// </summary>
        /// <param name="diameter">The diameter of pipe</param>
        /// <returns>The flow area, PI * d * d / 4</returns>
        public static double FlowArea(double diameter)
        {
            // For d = 0.05 m the area is pi * 0.0025 / 4 = 0.0019635 m2.
            return Math.PI * diameter * diameter / 4.0;
        }

        /// <summary>
        /// The mass flux
        /// </summary>
        /// <param name="massFlowrate">Mass flowrate</param>
        /// <param name="flowArea">Flow area</param>
        /// <returns>The mass flux, mass flowrate / flow area</returns>
        public static double CalculateMassFlux(double massFlowrate, double flowArea)
        {
            // 1 kg/s over 0.0019635 m2 gives 509.30 kg/m2s. A zero area gives infinity, not an
            // exception.
            return massFlowrate / flowArea;
        }

        /// <summary>
        /// Degrees to radians
        /// </summary>
        /// <param name="degrees">An angle in degrees</param>
        /// <returns>The angle in radians</returns>
        public static double DegreesToRads(double degrees)
        {
            // For example, 180 degrees gives pi.
            return degrees * Math.PI / 180.0;
        }
    }
}
