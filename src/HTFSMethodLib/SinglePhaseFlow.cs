namespace BelneLia.Hydraulics.HTFSMethodLib
{
    /// <summary>
    /// Single phase flow calculations
    /// </summary>
    public class SinglePhaseFlow
    {
        /// <summary>
        /// Reynolds number
        /// </summary>
        /// <param name="massFlux">Mass flux (density * velocity)</param>
        /// <param name="diameter">The diameter of pipe</param>
        /// <param name="viscosity">Dynamic viscosity</param>
        /// <returns>Reynolds number, mass flux * diameter / viscosity</returns>
        public static double ReynoldsNumber(double massFlux, double diameter, double viscosity)
        {
            // For G = 509.30, d = 0.05 and mu = 1e-3, Re = 25465. A zero viscosity gives infinity,
            // not an exception.
            return massFlux * diameter / viscosity;
        }
    }
}
