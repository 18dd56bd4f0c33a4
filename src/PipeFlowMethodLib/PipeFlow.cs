/*
 * Static helpers for single-phase and gas–liquid pipe flow: friction factors, kinetic-energy
 * corrections, void fractions, the Beggs and Brill regime, holdup and pressure-gradient chain,
 * Duns and Ros L-group curves, superficial velocities and a bubble rise velocity. Stream-based
 * methods read densities, viscosities, mass fractions and the total mass flow rate from an
 * IFlowStream. A single-phase stream is judged by the type of its phase with ID 1; a two-phase
 * stream pairs the combined liquid phase with the gas phase. The Beggs and Brill pressure gradient
 * calls the regime classifier and the void fraction, which itself uses the L constants, the C
 * constant and the horizontal holdup. Most methods rewrap any exception with a
 * Resources.MethodFailed message naming the method. The class has no fields, so calls share no
 * state.
 */
using System;
using BelneLia.Hydraulics.HTFSMethodLib;
using BelneLia.Hydraulics.PropertyUtilities;
using BelneLia.Hydraulics.FluidFlowInterfaceAndEnum;
using AHResources;
namespace BelneLia.Hydraulics.PipeFlowMethodLib
{
	/// <summary>
	/// The entery of pipe flow calculation
	/// </summary>
	public class PipeFlow
	{

		/// <summary>
		/// Friction factor of fanning
		/// </summary>
		/// <param name="Re">Reynolds number</param>
		/// <param name="RelativeRoughness">Relative roughness</param>
		/// <returns>Friction factor of fanning</returns>
        public static double FrictionFactorOfFanning(double Re, double RelativeRoughness)
        {
            // The four constants define an explicit fit whose result is 1/(3.6·log10(6.9/Re +
            // (ε/3.7)^1.11))², so no iteration is needed.
            double Ka = 3.6;
            double Kb = 6.9;
            double Kc = 3.7;
            double Kd = 1.11;
            double log = 0;

            try
            {
                // Example with Re = 1e5 and smooth pipe: the log argument is 6.9e-5, log10 gives
                // -4.161, times 3.6 is -14.98; squaring removes the sign, so the result is 1/224.4
                // ≈ 0.00446. With Re = 0, Kb/Re is +Infinity and the result becomes 0. A
                // non-positive log argument gives NaN, not an exception.
                log = Ka * Math.Log10(Kb / Re + Math.Pow(RelativeRoughness / Kc, Kd));
                return 1 / (log * log);
            }
            catch(Exception e)
            {
                // The original exception is kept as the inner exception, and the formatted message
                // names this method; the other wrapped methods follow the same pattern.
                throw new Exception(string.Format(Resources.MethodFailed, "FrictionFactorOfFanning"), e);
            }
        }

		/// <summary>
		/// Friction factor of moody
		/// </summary>
		/// <param name="Re">Reynolds number</param>
		/// <param name="RelativeRoughness">Relative roughness</param>
		/// <returns>Friction factor of moody</returns>
        public static double FrictionFactorOfMoody(double Re, double RelativeRoughness)
        {
            // The three terms are a laminar value a, a second term c that grows with Re², and a
            // rough-turbulent value b; they are blended into one smooth curve over all Re.
            double a, b, c;

            try
            {
                // Returning 0 here avoids 16/0 and the negative powers of 0 that follow, which
                // would otherwise yield Infinity or NaN.
                if (Re == 0)
                {
                    return 0.0;
                }

                // 16/Re is the laminar Fanning value. PressreGradientOfBeggsAndBrill multiplies
                // this result by 2, so it relies on the Fanning scale.
                a = 16 / Re;
                c = 0.00000000568 * Re * Re / 4;
                // 1.73736·ln(x) is about 4·log10(x), so b = 1/(4·log10(1/((7/Re)^0.9 + 0.27ε)))²,
                // an explicit turbulent Fanning value.
                b = Math.Pow(1.73736 * Math.Log(1 / (Math.Pow(7 / Re, 0.9) + 0.27 * RelativeRoughness)), -2);

                // The inner (c^-8 + b^-8)^-1/8 acts as a smooth minimum of c and b, and the outer
                // (m^12 + a^12)^1/12 acts as a smooth maximum with a. Example with Re = 1000 and ε
                // = 0: a = 0.016, c = 0.00142 and b ≈ 0.0166. The minimum is about c, and the
                // maximum with a gives about 0.016, the laminar value.
                return Math.Pow(Math.Pow(Math.Pow(Math.Pow(c, -8) + Math.Pow(b, -8), -0.125), 12) + Math.Pow(a, 12), 1.0 / 12);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "FrictionFactorOfMoody"), e);
            }
        }

		/// <summary>
		/// Kinetic energy correction
		/// </summary>
		/// <param name="MeanVelocity">Superficial mean velocity</param>
		/// <param name="Vsg">Superficial velocity of gas</param>
		/// <param name="density">Density</param>
		/// <param name="pressure">Pressure</param>
		/// <returns>Kitic energy correction factor</returns>
        public static double DPaDzCorrection(double MeanVelocity, double Vsg, double density, double pressure)
        {
            double x = 0.0;

            try
            {
                // x is the kinetic-energy term vm·vsg·ρ/p. Example: vm = 10, vsg = 8, ρ = 50 and p
                // = 1e5 give x = 0.04, so the factor is 0.96.
                x = MeanVelocity * Vsg * density / pressure;
                // When x reaches 1 the factor would be zero or negative, so the RealValue.FEMPTY
                // marker is returned instead. Negative x is not filtered here, unlike
                // aDPDZcorrection.
                if (x >= 1.0)
                {
                    return RealValue.FEMPTY;
                }

                return 1.0 - x;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "DPaDzCorrection" ), e);
            }
        }

		/// <summary>
		/// The void faction of homogeneous flow.
		/// </summary>
		/// <param name="stream">A FlowStream object</param>
		/// <returns>The void fraction of homogeneous flow</returns>
        public static double VoidFactionOfHomogeneousFlow( IFlowStream stream )
        {
            try
            {
                // A single-phase stream needs no correlation: all liquid gives void fraction 0,
                // and any other phase type gives 1.
                if (stream.NumberOfPhases == 1)
                {
                    if (stream.GetPhaseByID(1).PhaseType == PhaseType.LIQUID)
                    {
                        return 0.0;
                    }

                    return 1.0;
                }

                // For two phases, the densities of the combined liquid and the gas, together with
                // the gas mass fraction, are handed to TwoPhaseFlow.VoidFractionInPipe.
                return TwoPhaseFlow.VoidFractionInPipe(stream.CombinedLiquidPhase.Density.Value, stream.GetPhaseByType(PhaseType.GAS).Density.Value, stream.GetPhaseByType(PhaseType.GAS).MassFraction.Value, 1.0);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "VoidFractionOfHomogeneousFlow" ), e);
            }
        }

		/// <summary>
		/// The void fraction of HTFS fraction.
		/// </summary>
		/// <param name="stream">A FlowStream object</param>
		/// <param name="diam">The diamemter of pipe</param>
		/// <param name="angle">The inclined angle</param>
		/// <returns>The void fraction of HTFS method</returns>
        public static double VoidFactionOfHTFS( IFlowStream stream, double diam, double angle )
        {
            double flowArea = 0.0;
            IPhase l = null, g = null;

            try
            {
                if (stream.NumberOfPhases == 1)
                {
                    if (stream.GetPhaseByID(1).PhaseType == PhaseType.LIQUID)
                    {
                        return 0.0;
                    }

                    return 1.0;
                }

                // The HTFS correlation needs mass flux, not the mass flow rate, so the pipe
                // cross-section is computed from the diameter first.
                flowArea = HTFSUtility.FlowArea( diam );

                double massFlux = HTFSUtility.CalculateMassFlux(stream.MassFlowrate.Value, flowArea);

                l = stream.CombinedLiquidPhase;
                g = stream.GetPhaseByType(PhaseType.GAS);

                // The angle is passed through unchanged to TwoPhaseFlow.HTFSVoidFraction, which
                // works from the mass flux, the gas mass fraction and both phases' densities and
                // viscosities.
                return TwoPhaseFlow.HTFSVoidFraction(massFlux, g.MassFraction.Value, l.Density.Value, g.Density.Value, l.Viscosity.Value, g.Viscosity.Value, angle);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "VoidFractionOfHTFS"), e);
            }

        }

        #region Duns and Ros Correlation
        /// <summary>
        /// LGroup1 of Duns-Ros correlation
        /// </summary>
        /// <param name="pnd">Phase-number, component definition group</param>
        /// <returns>The L1 coefficient of the Duns and Ros method</returns>
        internal double DunsAndRosL1Fun(double pnd)
        {
            // L1 is held at 1.99 below pnd = 30 and at 1.01 above 62. Between them it falls
            // linearly in log10(pnd), so the curve is continuous at both ends.
            double LOW = 30;
            double HIGH = 62;
            double L1low = 1.01;
            double L1high = 1.99;
            double L1 = 0;

            try
            {
                if (pnd < LOW)
                {
                    L1 = L1high;
                }
                else if (pnd > HIGH)
                {
                    L1 = L1low;
                }
                else
                {
                    // Example with pnd = 40: log10(62/40) / log10(62/30) = 0.1903 / 0.3153 =
                    // 0.604. Then 1.01 + 0.604·0.98 gives L1 ≈ 1.60.
                    L1 = L1low + Math.Log10(HIGH / pnd) * (L1high - L1low) / Math.Log10(HIGH / LOW);
                }

                return L1;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "DunsAndRosL1Fun"), e);
            }
        }

        /// <summary>
        /// LGroup2 of Duns-Ros correlation
        /// </summary>
        /// <param name="pnd">Phase-number, component definition group</param>
        internal double DunsAndRosL2Fun(double pnd)
        {
            double LINE_POINT = 62;
            double L2LowPND = 1.1;
            double L2MIN = 0.2;
            double L2M = 0.96;
            double L2 = 0;

            try
            {
                // Above pnd = 62, L2 stays flat at 1.1. Below it, L2 drops by 0.96 per decade of
                // pnd.
                if (pnd > LINE_POINT)
                {
                    L2 = L2LowPND;
                }
                else
                {
                    // Example with pnd = 31: log10(0.5) = -0.301, so L2 = 1.1 - 0.289 = 0.811.
                    L2 = L2LowPND + L2M * Math.Log10(pnd / LINE_POINT);
                    // The floor of 0.2 is reached near pnd ≈ 7.2. pnd = 0 gives log10 = -Infinity,
                    // and Max then returns 0.2.
                    L2 = Math.Max(L2MIN, L2);
                }

                return L2;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "DunsAndRosL2Fun"), e);
            }
        }

        /// <summary>
        /// LGroup3 of Duns-Ros correlation
        /// </summary>
        /// <param name="pnle">Phase-numer, LGroup4</param>
        internal double DunsAndRosL3Fun(double pnle)
        {
            double L3_1 = 3;
            double L3_XLG0 = -2.69;
            double L3MIN = -0.096;
            double L3MAX = 0.662;
            double L3Log = 0;

            try
            {
                double xlg = Math.Log10(pnle);
                // In log space, L3 decays exponentially from 0.662 at log10(pnle) = -2.69 toward
                // -0.096 as pnle grows. There is no upper clamp for smaller pnle.
                L3Log = L3MIN + (L3MAX - L3MIN) * Math.Exp(-L3_1 * (xlg - L3_XLG0));
                // Example with pnle = 0.01: xlg = -2, the exponential term is e^(-2.07) = 0.126,
                // so L3Log ≈ -0.096 + 0.758·0.126 ≈ 0.0 and the result is about 1.0.
                return Math.Pow(10, L3Log);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "DunsAndRosL3Fun"), e);
            }
        }

        /// <summary>
        /// LGroup4 of Duns-Ros correlation
        /// </summary>
        /// <param name="pnd">Phase-number, the component difinition grop</param>
        internal double DunsAndRosL4Fun(double pnd)
        {
            double aa = -2.55;
            double bb = 5.43;
            double cc = -1.79;
            // dd1 = -bb/(2·aa) ≈ 1.065 is the vertex of the quadratic cc + bb·x + aa·x². Because
            // aa is negative, this vertex is its peak.
            double dd1 = -0.5 * bb / aa;
            double dd2 = 1.61;
            double L4Log = 0;

            try
            {
                double xlg = Math.Log10(pnd);
                // Clamping log10(pnd) to [1.065, 1.61] limits pnd to about 11.6–40.7. Outside that
                // range L4 stays at the value from the nearer end.
                xlg = Math.Min(dd2, Math.Max(dd1, xlg));
                // At the lower clamp L4Log ≈ 1.101, so L4 ≈ 12.6. At the upper clamp L4Log ≈
                // 0.342, so L4 ≈ 2.20.
                L4Log = cc + xlg * (bb + xlg * aa);
                return Math.Pow(10, L4Log);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "DunsAndRosL4Fun"), e);
            }
        }
        #endregion

        #region Beggs and Brill
        /// <summary>
        /// The flow regime of Beggs and Brill method
        /// </summary>
        /// <param name="stream">Flow stream object</param>
        /// <param name="diam">The diameter of pipe</param>
        /// <param name="volumeFractionL">The volume fraction of liquid</param>
        /// <param name="Fr">Froude number of the mixture, vm * vm / (g * diam)</param>
        /// <param name="vm">mean velocity </param>
        /// <returns>The flow regime of Beggs and Brill method</returns>
        public static FlowRegimeEnum FlowRegimeOfBeggsAndBrill( IFlowStream stream, double diam, out double volumeFractionL, out double Fr, out double vm )
        {
            // The regime and the three out values are set before the try, so a single-phase stream
            // returns with volumeFractionL, Fr and vm all 0. A two-phase case that matches no
            // branch keeps SINGLE_PHASE_LIQUID.
            FlowRegimeEnum pattern = FlowRegimeEnum.SINGLE_PHASE_LIQUID;
            double L1 = 0, L2 = 0, L3 = 0, L4 = 0;
            double qL = 0.0, qG = 0.0;
            IPhase l = null, g = null;

            Fr = 0.0;
            volumeFractionL = 0.0;
            vm = 0;

            try
            {
                if (stream.NumberOfPhases < 2)
                {
                    if (stream.GetPhaseByID(1).PhaseType != PhaseType.LIQUID)
                    {
                        pattern = FlowRegimeEnum.SINGLE_PHASE_GAS;
                    }
                    else
                    {
                        pattern = FlowRegimeEnum.SINGLE_PHASE_LIQUID;
                    }
                }
                else
                {
                    l = stream.CombinedLiquidPhase;
                    g = stream.GetPhaseByType(PhaseType.GAS);

                    // The liquid mass is the total minus the gas mass, so the liquid's own mass
                    // fraction is not read. Dividing by each density turns mass rates into
                    // volumetric rates qL and qG.
                    qL = stream.MassFlowrate.Value * (1.0 - g.MassFraction.Value) / l.Density.Value;
                    qG = stream.MassFlowrate.Value * g.MassFraction.Value / g.Density.Value;

                    // volumeFractionL is the no-slip liquid fraction, that is, the liquid share of
                    // the total volumetric flow.
                    volumeFractionL = qL / (qL + qG );
                    // vm is the mixture velocity, the total volumetric flow over the circular area
                    // π·d²/4.
                    vm = (qL + qG) / ( Math.PI * diam * diam / 4.0);
                    // Fr = vm²/(g·d), with g = 9.80665 m/s².
                    Fr = (vm * vm) / (9.80665 * diam);

                    // The boundaries depend only on the no-slip liquid fraction.
                    // VoidFractionOfBeggsAndBrill recomputes them for its transition weighting.
                    LConstantsOfBeggsAndBrill( volumeFractionL, out L1, out L2, out L3, out L4 );

                    // Example with λ = 0.1: L1 ≈ 158, L2 ≈ 0.272, L3 ≈ 2.83 and L4 ≈ 2.7e6. Fr =
                    // 0.1 is SEGREGATED, Fr = 1 is TRANSITION, Fr = 10 is INTERMITTENT and Fr =
                    // 200 is DISPERSEDBUBBLE. The λ thresholds 0.01 and 0.4 decide which of L1 or
                    // L4 is the upper limit.
                    if (volumeFractionL < 0.01 && Fr < L1 || volumeFractionL >= 0.01 && Fr < L2)
                    {
                        pattern = FlowRegimeEnum.SEGREGATED;
                    }
                    else if (volumeFractionL >= 0.01 && L2 <= Fr && Fr <= L3)
                    {
                        pattern = FlowRegimeEnum.TRANSITION;
                    }
                    else if ( 0.01 <= volumeFractionL && volumeFractionL < 0.4 && L3 < Fr && Fr <= L1 || volumeFractionL >= 0.4 && L3 < Fr && Fr <= L4 )
                    {
                        pattern = FlowRegimeEnum.INTERMITTENT;
                    }
                    else if (volumeFractionL < 0.4 && Fr >= L1 || volumeFractionL >= 0.4 && Fr > L4 )
                    {
                        pattern = FlowRegimeEnum.DISPERSEDBUBBLE;
                    }
                }

                return pattern;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "FlowRegimeOfBeggsAndBrill"), e);
            }
        }

        /// <summary>
        /// L constants of Beggs and Brill method
        /// </summary>
        /// <param name="volumeFractionL">The volume fraction of liquid</param>
        /// <param name="L1">The L1 constant</param>
        /// <param name="L2">The L2 constant</param>
        /// <param name="L3">The L3 constant</param>
        /// <param name="L4">The L4 constant</param>
        internal static void LConstantsOfBeggsAndBrill( double volumeFractionL, out double L1, out double L2, out double L3, out double L4 )
        {
            // L1 rises with λ, while L2, L3 and L4 fall steeply as λ grows. λ = 0 makes the last
            // three +Infinity.
            L1 = 316.0 * Math.Pow(volumeFractionL, 0.302);
            L2 = 0.000925 * Math.Pow(volumeFractionL, -2.468);
            L3 = 0.1 * Math.Pow(volumeFractionL, -1.452);
            L4 = 0.5 * Math.Pow(volumeFractionL, -6.738);
        }

        /// <summary>
        /// The constant of Beggs and Brill method
        /// </summary>
        /// <param name="volumeFractionL">The volume of liquid</param>
        /// <param name="Nlv">The liquid phase velocity number</param>
        /// <param name="Fr">The Froude number</param>
        /// <param name="pattern">The flow pattern</param>
        /// <param name="angle">The inclination angle</param>
        /// <returns>The constant of Beggs and Brill method</returns>
        internal static double CConstantOfBeggsAndBrill( double volumeFractionL, double Nlv, double Fr, FlowRegimeEnum pattern, double angle )
        {
            double C_VALUE = 0;
            double gamma = 0.0;

            try
            {

                // Uphill and horizontal flow (angle ≥ 0) use a regime-specific correlation.
                // Downhill flow uses one correlation for every regime.
                if ( angle >= 0.0 )
                {

                    switch ( pattern )
                    {
                        case FlowRegimeEnum.STRATIFIED:
                        case FlowRegimeEnum.STRATIFIEDWAVY:
                        case FlowRegimeEnum.ANNULAR:
                        case FlowRegimeEnum.SEGREGATED:

                            // The STRATIFIED, STRATIFIEDWAVY and ANNULAR cases share the
                            // segregated formula, so a caller can pass any of them.
                            C_VALUE = (1.0 - volumeFractionL) * Math.Log( 0.011 * Math.Pow(volumeFractionL, -3.768) * Math.Pow(Nlv, 3.539) * Math.Pow(Fr, -1.614 ));

                            break;


                        case FlowRegimeEnum.SLUG:
                        case FlowRegimeEnum.CHURN:
                        case FlowRegimeEnum.INTERMITTENT:

                            // C = (1 - λ)·ln(γ), where γ is a power-law fit in λ, Nlv and Fr for
                            // intermittent-like regimes.
                            gamma = 2.96 * Math.Pow(volumeFractionL, 0.305) * Math.Pow(Nlv, -0.4473) * Math.Pow(Fr, 0.0978);

                            C_VALUE = (1.0 - volumeFractionL) * Math.Log(gamma);
                            break;


                        case FlowRegimeEnum.NOPATERN:
                        case FlowRegimeEnum.DISPERSEDBUBBLE:
                        default:

                            // Dispersed bubble, NOPATERN and any unlisted regime get C = 0 uphill,
                            // which makes the inclination factor 1 and leaves the horizontal
                            // holdup unchanged.
                            C_VALUE = 0;

                            break;
                    }
                }
                else
                {
                    C_VALUE = (1 - volumeFractionL) * Math.Log(4.7 * Math.Pow(volumeFractionL, -0.3692) * Math.Pow(Nlv, 0.1244) * Math.Pow(Fr, -0.5056));
                }


                // C is clamped at 0, so a log of a value below 1 cannot make the inclination
                // factor shrink the holdup through a negative C.
                if (C_VALUE < 0)
                    C_VALUE = 0;

                return C_VALUE;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "CConstantOfBeggsAndBrill"), e);
            }
        }

        /// <summary>
        /// The holdup of Beggs and Brill method for horizontal pipe
        /// </summary>
        /// <param name="volumeFractionL">The volume fraction of liquid</param>
        /// <param name="Fr">The Froude number</param>
        /// <param name="pattern">The flow regime</param>
        /// <returns>The holdup of Beggs and Brill method for horizontal pipe</returns>
        internal static double HoldupOfBeggsAndBrillForHorizontalPipe(double volumeFractionL, double Fr, FlowRegimeEnum pattern)
        {
            double ll = 0.0;

            try
            {
                // Horizontal holdup is a·λ^b / Fr^c, with coefficients chosen by regime family.
                // Unlisted regimes fall back to the dispersed-bubble set.
                switch (pattern)
                {
                    case FlowRegimeEnum.STRATIFIED:
                    case FlowRegimeEnum.STRATIFIEDWAVY:
                    case FlowRegimeEnum.ANNULAR:
                    case FlowRegimeEnum.SEGREGATED:
                        // Example with λ = 0.1 and Fr = 0.1: 0.1^0.4846 = 0.327 and 0.1^0.0868 =
                        // 0.819, so the holdup is 0.98·0.327/0.819 ≈ 0.391.
                        ll = 0.98 * Math.Pow( volumeFractionL, 0.4846 ) / Math.Pow( Fr, 0.0868 );
                        break;


                    case FlowRegimeEnum.SLUG:
                    case FlowRegimeEnum.CHURN:
                    case FlowRegimeEnum.INTERMITTENT:

                        ll = 0.845 * Math.Pow( volumeFractionL, 0.5351 ) / Math.Pow( Fr, 0.0173 );
                        break;



                    case FlowRegimeEnum.NOPATERN:
                    case FlowRegimeEnum.DISPERSEDBUBBLE:
                    default:
                        ll = 1.065 * Math.Pow(volumeFractionL, 0.5824) / Math.Pow(Fr, 0.0609);
                        break;
                }

                return ll;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "HoldupOfBeggsAndBrillForHorizontalPipe"), e);
            }
        }

        /// <summary>
        /// THe void faction of Beggs and Brill method
        /// </summary>
        /// <param name="stream">A flow stream object</param>
        /// <param name="diam">The diamemter of pipe</param>
        /// <param name="angle">The inclined angle</param>
        /// <returns>The void fraction of Beggs and Brill method </returns>
        public static double VoidFractionOfBeggsAndBrill( IFlowStream stream, double diam, double angle )
        {
            double L1, L2, L3, L4;
            FlowRegimeEnum pattern;
            IPhase l = null, g = null;
            double voidFraction = 0.0;
            double holdupL = 0.0;

            double Fr, volumeFractionL, vm, Nlv;

            try
            {

                // A single-phase stream gives 1 for any non-liquid phase and 0 for liquid,
                // matching the other void-fraction methods.
                if (stream.NumberOfPhases < 2)
                {
                    if (stream.GetPhaseByID(1).PhaseType != PhaseType.LIQUID)
                    {
                        voidFraction = 1.0;
                    }
                    else
                    {
                        voidFraction = 0.0;
                    }
                }
                else
                {
                    l = stream.CombinedLiquidPhase;
                    g = stream.GetPhaseByType(PhaseType.GAS);

                    // Nlv is the liquid velocity number: superficial liquid velocity times
                    // (ρL/(g·σ))^0.25, using the combined liquid's surface tension.
                    Nlv = stream.MassFlowrate.Value * (1.0 - g.MassFraction.Value) / l.Density.Value / (Math.PI * diam * diam / 4.0) * Math.Pow(l.Density.Value / (9.80665 * l.SurfaceTension.Value),0.25);

                    // The regime call also provides λ and Fr through its out parameters, which the
                    // holdup and C correlations below need.
                    pattern = FlowRegimeOfBeggsAndBrill(stream, diam, out volumeFractionL, out Fr, out vm);

                    LConstantsOfBeggsAndBrill(volumeFractionL, out L1, out L2, out L3, out L4);

                    // A is the transition weight: it equals 1 when Fr = L2 and 0 when Fr = L3. It
                    // is used only in the TRANSITION branch.
                    double A = (L3 - Fr) / (L3 - L2);

                    if (pattern == FlowRegimeEnum.TRANSITION)
                    {

                        double Ct, Ho, Ct_s, Ho_s;

                        Ct = CConstantOfBeggsAndBrill(volumeFractionL, Nlv, Fr, FlowRegimeEnum.SEGREGATED, angle);
                        Ho = HoldupOfBeggsAndBrillForHorizontalPipe(volumeFractionL, Fr, FlowRegimeEnum.SEGREGATED);

                        Ct_s = CConstantOfBeggsAndBrill(volumeFractionL, Nlv, Fr, FlowRegimeEnum.INTERMITTENT, angle);
                        Ho_s = HoldupOfBeggsAndBrillForHorizontalPipe(volumeFractionL, Fr, FlowRegimeEnum.INTERMITTENT);

                        // In transition the holdup blends the segregated and intermittent results,
                        // each multiplied by its own inclination factor, as A·segregated + (1 -
                        // A)·intermittent.
                        holdupL = A * Ho * (1.0
                            + Ct * ( Math.Sin(HTFSUtility.DegreesToRads(1.8 * angle)) - 0.333 * Math.Pow(Math.Sin(HTFSUtility.DegreesToRads(1.8 * angle)), 3)))
			                + (1.0 - A) * Ho_s * (1.0
                            + Ct_s * ( Math.Sin(HTFSUtility.DegreesToRads(1.8 * angle)) - 0.333 * Math.Pow(Math.Sin(HTFSUtility.DegreesToRads(1.8 * angle)), 3)));
                    }
                    else
                    {
                        double Ho;
                        double Ct;

                        Ho = HoldupOfBeggsAndBrillForHorizontalPipe(volumeFractionL, Fr, pattern);
                        Ct = CConstantOfBeggsAndBrill(volumeFractionL, Nlv, Fr, pattern, angle);

                        // The inclination factor is 1 + C·(sin(1.8θ) - 0.333·sin³(1.8θ)), with θ
                        // in degrees. At θ = 0 it is 1. At θ = 50 the sine is 1, so the factor
                        // becomes 1 + 0.667·C.
                        holdupL = Ho * (1.0 + Ct * (Math.Sin(HTFSUtility.DegreesToRads(1.8 * angle)) - 0.333 * Math.Pow(Math.Sin(HTFSUtility.DegreesToRads(1.8 * angle)), 3)));
                    }
                    
                    // Uphill holdup is scaled by 0.924 and then kept no lower than the no-slip
                    // fraction λ. Downhill holdup is scaled by 0.685 with no floor, and horizontal
                    // flow is left unscaled.
                    if (angle > 0.0)
                    {
                        holdupL = holdupL * 0.924;

                        if (holdupL < volumeFractionL)
                            holdupL = volumeFractionL;
                    }
                    else
                    {
                        if (angle < 0.0)
                            holdupL = holdupL * 0.685;

                    }

                    // The void fraction is returned as the complement of the liquid holdup.
                    voidFraction = 1.0 - holdupL;
                }

                return voidFraction;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "VoidFractionOfBeggsAndBrill"), e);
            }

        }

        /// <summary>
        /// Pressure gradient of Beggs and Brill method
        /// </summary>
        /// <param name="stream">A flow stream object</param>
        /// <param name="diam">The diameter of pipe</param>
        /// <param name="angle">The inclination angle</param>
        /// <param name="roughness">The roughness of pipe</param>
        /// <returns>The Presssure gradient of Beggs and Brill method</returns>
        public static double PressreGradientOfBeggsAndBrill( IFlowStream stream, double diam, double angle, double roughness )
        {
            double holdupL = 0.0;

            double Fr, volumeFractionL, vm;

            IPhase l = null, g = null;
            double frictionFactor, densityN, densityS, f, Y, S;
            double gasSuper;
            double mixv;

            try
            {

                // The regime call is made here only for its out values λ and vm; the returned
                // regime is ignored. The same classification runs again inside the next call.
                FlowRegimeOfBeggsAndBrill(stream, diam, out volumeFractionL, out Fr, out vm);

                holdupL = 1.0 - VoidFractionOfBeggsAndBrill(stream, diam, angle);
                // Y = λ/HL² compares the no-slip fraction with the actual holdup. HL = 0 makes Y
                // infinite.
                Y = volumeFractionL / (holdupL * holdupL);

                // Y = 1 gives S = 0, so f = 1 and the no-slip friction is used unchanged.
                if (Y == 1.0)
                {
                    S = 0.0;
                }
                else if (Y > 1.0 && Y < 1.2)
                {
                    // For 1 < Y < 1.2 a separate log form is used. Example: Y = 1.1 gives S =
                    // ln(1.22) ≈ 0.199.
                    S = Math.Log(2.2 * Y - 1.2);
                }
                else
                {
                    double xlny = Math.Log(Y);

                    // Example with Y = 2: ln Y = 0.693, the denominator is about 1.738, so S ≈
                    // 0.399 and f ≈ 1.49.
                    S = xlny / (-0.0523 + 3.182 * xlny - 0.8725 * xlny * xlny + 0.01853 * Math.Pow(xlny, 4));
                }

                // f is the ratio of two-phase to no-slip friction factor and scales the Moody
                // value below.
                f = Math.Exp(S);
                l = stream.CombinedLiquidPhase;
                g = stream.GetPhaseByType(PhaseType.GAS);

                // densityN is the no-slip mixture density weighted by λ; densityS weights by the
                // actual holdup and is used only for the gravity term.
                densityN = l.Density.Value * volumeFractionL + g.Density.Value * (1.0 - volumeFractionL);
                densityS = l.Density.Value * holdupL + g.Density.Value * (1.0 - holdupL);

                // The no-slip viscosity, together with densityN and vm, gives the mixture Reynolds
                // number ρn·vm·d/μn.
                double nm = l.Viscosity.Value * volumeFractionL + g.Viscosity.Value * ( 1.0 - volumeFractionL );

                frictionFactor = FrictionFactorOfMoody( densityN * vm * diam / nm, roughness / diam ) * f;

                // gasSuper is the superficial gas velocity: the gas mass rate over ρg·π·d²/4.
                gasSuper = stream.MassFlowrate.Value * g.MassFraction.Value / ( g.Density.Value * 0.25 * Math.PI * diam * diam );
                // mixv is the same kinetic-energy term as in DPaDzCorrection, using the liquid
                // phase's pressure.
                mixv = vm * gasSuper * densityN / l.Pressure.Value ;

                // The friction term 2·f·ρn·vm²/d plus the gravity term ρs·g·sin(θ) is divided by
                // (1 - mixv) for acceleration. The sign is negated, so the result is negative when
                // pressure falls along the flow.
                return -( 2.0 * frictionFactor * densityN * vm * vm / diam + densityS * 9.80665 * Math.Sin( HTFSUtility.DegreesToRads(angle) ) ) / (1 - mixv);

            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "PressureGradientOfBeggsAndBrill"), e);
            }

        }

        #endregion

        /// <summary>
        /// The pressure gradient of single phase flow
        /// </summary>
        /// <param name="stream">A flow stream object</param>
        /// <param name="diam">The diameter of pipe</param>
        /// <param name="angle">The inclination angle</param>
        /// <param name="roughness">The roughness of pipe</param>
        /// <returns>Theh pressure gradient of single phase flow</returns>
        public static double PressreGradientOfSinglePhaseFlow(IFlowStream stream, double diam, double angle, double roughness)
        {
            IPhase g = null;

            double massFlux = 0;
            double fi = 0;

            try
            {
                // Only the phase with ID 1 is used, whatever NumberOfPhases reports.
                g = stream.GetPhaseByID( 1);
                // massFlux G is the mass flow rate over the flow area. The friction term below
                // uses G²/ρ, which equals ρ·v².
                massFlux = stream.MassFlowrate.Value / HTFSUtility.FlowArea(diam);

                // The Reynolds number comes from SinglePhaseFlow.ReynoldsNumber using mass flux,
                // diameter and viscosity. Relative roughness is roughness/diameter.
                fi = FrictionfactorOfChurchill( SinglePhaseFlow.ReynoldsNumber( massFlux, diam, g.Viscosity.Value), roughness / diam );

                // The returned gradient is friction plus gravity (ρ·g·sin θ, with θ in degrees),
                // negated like the Beggs and Brill gradient.
                return -(2.0 * fi * massFlux * massFlux / (g.Density.Value * diam) + g.Density.Value * 9.80665 * Math.Sin(HTFSUtility.DegreesToRads(angle)));
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "PressreGradientOfSinglePhaseFlow"), e);
            }
        }

        /// <summary>
        /// The friction pressure gradient of single phase flow
        /// </summary>
        /// <param name="stream">A flow stream object</param>
        /// <param name="diam">The diameter of pipe</param>
        /// <param name="roughness">The roughness of pipe</param>
        /// <returns>The friction pressure gradient of single phase flow</returns>
        public static double FrictionPressureGradientOfSinglePhaseFlow( IFlowStream stream, double diam, double roughness )
        {
            IPhase g = null;
            double massFlux = 0;
            double fi = 0;

            try
            {
                g = stream.GetPhaseByID( 1 );
                massFlux = stream.MassFlowrate.Value / HTFSUtility.FlowArea( diam );

                double Re = SinglePhaseFlow.ReynoldsNumber( massFlux, diam, g.Viscosity.Value );
                fi = FrictionfactorOfChurchill( Re, roughness / diam );

                // The returned gradient uses this Moody blend value.
                fi = FrictionFactorOfMoody( Re, roughness / diam );

                // Only the friction part is returned; unlike PressreGradientOfSinglePhaseFlow,
                // there is no gravity term.
                return -(2.0 * fi * massFlux * massFlux / (g.Density.Value * diam));
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.MethodFailed, "FrictionPressureGradientOfSinglePhaseFlow"), e);
            }
        }


        /// <summary>
        /// The Churchill correlation for friction factor( fanning )
        /// </summary>
        /// <param name="Re">The Reynolds number</param>
        /// <param name="ed">The relative roughness( roughness / diamter of pipe )</param>
        /// <returns>Friction factor calculated by Churchill correlation</returns>
        public static double FrictionfactorOfChurchill( double Re, double ed )
        {
            double aa = 16;
            double bb = 12;

            try
            {
                // A is the argument of the turbulent log term. Roughness enters only here, as
                // 0.27·ed.
                double A = Math.Pow(7.0 / Re, 0.9) + 0.27 * ed;
                double B = Math.Pow(37530.0 / Re , aa);
                double C = Math.Pow(2.457 * Math.Log(1 / A), aa);
                // Both B and C are raised to the 16th power, and their sum to the -1.5 power, so
                // the turbulent term is small when either is large. The (8/Re)^12 term dominates
                // at low Re.
                double rf = Math.Pow(8.0 / Re, bb) + Math.Pow(C + B, -1.5);
                // The 12th root is scaled by 2 to give a Fanning value. At low Re this tends to
                // 2·8/Re = 16/Re, matching the laminar limit in FrictionFactorOfMoody.
                return 2.0 * Math.Pow(rf, 1.0 / bb);
            }
            catch (Exception e)
            {
                // Unlike the other wrappers, this one uses a fixed Resources.ChurchillCorrFailed
                // message.
                throw new Exception( Resources.ChurchillCorrFailed, e);
            }
        }

        /// <summary>
        /// The Kinetic energy correction
        /// </summary>
        /// <param name="velocity">Mean velocity</param>
        /// <param name="density">Density</param>
        /// <param name="pressure">Pressure</param>
        /// <returns>Kinetic energy correction</returns>
        public static double aDPDZcorrection(double velocity, double density, double pressure)
        {
            // The kinetic-energy term here is v²·ρ/p. Example: v = 20, ρ = 10 and p = 1e5 give
            // 0.04, so the factor is 0.96.
            double rho = velocity * velocity * density / pressure;

            // Both rho ≥ 1 and negative rho return the RealValue.FEMPTY marker. There is no
            // try/catch here.
            if (rho >= 1.0 || rho < 0.0)
            {
                return RealValue.FEMPTY;
            }
            else
            {
                return 1.0 - rho;
            }
        }

        /// <summary>
        /// The incoming values of vsg, vsl and vm are ignored and overwritten. The gas and combined
        /// liquid phases are read without null checks.
        /// </summary>
        public static void GetSupVelocities(IFlowStream stream, double diameter, ref double vsg, ref double vsl, ref double vm)
        {
            IPhase g = stream.GetPhaseByType(PhaseType.GAS);
            IPhase l = stream.CombinedLiquidPhase;

            // Despite its name, flowRate holds mass flux (mass flow rate over area). Multiplying
            // by a mass fraction and dividing by a density gives a superficial velocity.
            double flowRate = stream.MassFlowrate.Value / HTFSUtility.FlowArea(diameter);

            vsg = flowRate * g.MassFraction.Value / g.Density.Value;
            // The liquid side uses the combined liquid phase's own MassFraction rather than 1
            // minus the gas fraction, as the Beggs and Brill methods do.
            vsl = flowRate * l.MassFraction.Value / l.Density.Value;

            // The mixture velocity is the sum of the two superficial velocities.
            vm = vsg + vsl;
        }

        /// <summary>
        /// Calculation the Wallis bubble velocity, using the Mohamed et al correlation.
        /// </summary>
        /// <param name="stream">The Flow Stream object</param>
        /// <param name="diameter">The pipe diameter</param>
        /// <returns>Bubble velocity</returns>
        public static double GetWallisBubbleVelocity(IFlowStream stream, double diameter)
        {
            // RealValue.FEMPTY is the result when the null/diameter guard below returns early.
            double bubbleVelocity = RealValue.FEMPTY;

            IPhase l = stream.CombinedLiquidPhase;
            IPhase g = stream.GetPhaseByType(PhaseType.GAS);

            // at least we have to have gas and liquid phase
            if (l == null || g == null || diameter <= 0.0)
                return bubbleVelocity;

            // The Bond number Eo = g·d²·Δρ/σ and the viscosity number N = √(g·ρL·Δρ·d³)/μL are
            // computed from these four properties.
            double liquidDensity = l.Density.Value;
            double gasDensity = g.Density.Value;
            double surfaceTension=l.SurfaceTension.Value;
            double viscosity = l.Viscosity.Value;

            // calculate the Bond number
            double bo = 9.80665 * diameter * diameter * (liquidDensity - gasDensity) /
                         surfaceTension;

            // calculate the Liquid Phase Viscosity Number
            double viscosityNumber = Math.Sqrt(9.80665 * liquidDensity * (liquidDensity - gasDensity)
                         * diameter * diameter * diameter)/ viscosity;

            // calculate the K
            double k=1.0;
            // Over its three ranges, k is continuous: 69/18^0.35 ≈ 25.1 at N = 18 and 69/250^0.35
            // ≈ 9.99 at N = 250.
            if (viscosityNumber <= 18)
            {
                k = 25;
            }
            else if (viscosityNumber > 18 && viscosityNumber < 250)
            {
                k = 69.0 / Math.Pow(viscosityNumber, 0.35);
            }
            else if (viscosityNumber >= 250)
            {
                k = 10.0;
            }

            // bubble velocity
            bubbleVelocity = 0.345 * ( 1 - Math.Exp(-0.029 * viscosityNumber)) * ( 1 - Math.Exp((3.37 - bo) / k)) * Math.Sqrt(9.80665
                             * diameter * (liquidDensity - gasDensity) / liquidDensity);

            // The velocity is 0.345·(1 - e^(-0.029N))·(1 - e^((3.37 - Eo)/k))·√(g·d·Δρ/ρL). For
            // large N and Eo it tends to 0.345·√(g·d·Δρ/ρL). For Eo below 3.37 the second factor,
            // and so the result, is negative.
            return bubbleVelocity;

        }
    }
}
