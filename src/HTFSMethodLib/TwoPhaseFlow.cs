using System;
using AHResources;
namespace BelneLia.Hydraulics.HTFSMethodLib
{
    /// <summary>
    /// Two phase flow calculations
    /// </summary>
    public class TwoPhaseFlow
    {
        /// <summary>
        /// The void fraction in pipe from the slip ratio: 1 / (1 + S * ((1 - x) / x) * (gas density / liquid density))
        /// </summary>
        /// <param name="liquidDensity">Liquid density</param>
        /// <param name="gasDensity">Gas density</param>
        /// <param name="gasMassFraction">Gas mass fraction (quality)</param>
        /// <param name="slipRatio">Slip ratio, gas velocity / liquid velocity (1 for homogeneous flow)</param>
        /// <returns>The void fraction</returns>
        public static double VoidFractionInPipe(double liquidDensity, double gasDensity, double gasMassFraction, double slipRatio)
        {
            // For S > 0, x = 1 gives 1, and x = 0 gives 0 because the division yields infinity.
            // For S = 1, x = 0.01 and 2.4 / 998 this is 1 / (1 + 99 * 2.4 / 998) = 0.8077.
            return 1.0 / (1.0 + slipRatio * (1.0 - gasMassFraction) / gasMassFraction * gasDensity / liquidDensity);
        }

        /// <summary>
        /// The void fraction of the HTFS correlation (Claxton, Collier and Ward 1972, "H.T.F.S. correlation for
        /// two-phase pressure drop and void fraction in tubes", AERE-R7162):
        /// 1 - void = (1 + C / X + 1 / X^2)^-0.5, with the Martinelli parameter X = ((1 - x) / x)^0.9 (rhoG / rhoL)^0.5 (muL / muG)^0.1,
        /// C = 28 - 0.3 G^0.5 exp(-(log10 Y + 2.5)^2 / (2.4 - G * 1e-4)) and Y = (rhoG / rhoL) (muL / muG)^0.2, G in kg/m2s.
        /// The correlation has no term for the inclination of the pipe, so the angle is not used.
        /// </summary>
        /// <param name="massFlux">Mass flux, kg/m2s</param>
        /// <param name="gasMassFraction">Gas mass fraction (quality)</param>
        /// <param name="liquidDensity">Liquid density</param>
        /// <param name="gasDensity">Gas density</param>
        /// <param name="liquidViscosity">Liquid viscosity</param>
        /// <param name="gasViscosity">Gas viscosity</param>
        /// <param name="angle">The inclined angle (not used by the correlation)</param>
        /// <returns>The void fraction of HTFS correlation</returns>
        public static double HTFSVoidFraction(double massFlux, double gasMassFraction, double liquidDensity, double gasDensity, double liquidViscosity, double gasViscosity, double angle)
        {
            try
            {
                // A quality of 1 makes X zero and the void 1; a quality of 0 makes X infinite and
                // the void 0. For the 1 % air-water stream, X = 4.5823.
                double X = Math.Pow((1.0 - gasMassFraction) / gasMassFraction, 0.9) * Math.Pow(gasDensity / liquidDensity, 0.5) * Math.Pow(liquidViscosity / gasViscosity, 0.1);
                double Y = gasDensity / liquidDensity * Math.Pow(liquidViscosity / gasViscosity, 0.2);
                double logY = Math.Log10(Y) + 2.5;
                // The denominator 2.4 - G * 1e-4 reaches zero at G = 24000 kg/m2s and is negative
                // beyond it. At G = 509.30 and Y = 0.0053706, C = 21.381.
                double C = 28.0 - 0.3 * Math.Sqrt(massFlux) * Math.Exp(-logY * logY / (2.4 - massFlux * 1.0e-4));

                // With the numbers above, 1 - (1 + 21.381 / 4.5823 + 1 / 4.5823^2)^-0.5 = 0.58164.
                return 1.0 - Math.Pow(1.0 + C / X + 1.0 / (X * X), -0.5);
            }
            catch (Exception e)
            {
                // Any failure is rethrown under the method's name, with the cause kept as the
                // inner exception.
                throw new Exception(string.Format(Resources.MethodFailed, "HTFSVoidFraction"), e);
            }
        }
    }
}
