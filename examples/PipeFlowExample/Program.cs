/*
 * Builds one 1 kg/s air-water stream in a 0.05 m horizontal pipe, asks PipeFlow for its Beggs and
 * Brill regime, void fraction and pressure gradient, and prints them with a Fanning friction
 * factor.
 */
using System;
using BelneLia.Hydraulics.FluidFlowInterfaceAndEnum;
using BelneLia.Hydraulics.HTFSMethodLib;
using BelneLia.Hydraulics.PipeFlowMethodLib;
namespace BelneLia.Hydraulics.PipeFlowExample
{
    /// <summary>
    /// The caller of the pipe flow calculations: one air-water stream in a horizontal pipe
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            double diameter = 0.05, angle = 0.0, roughness = 4.5e-5;
            double volumeFractionL, Fr, vm;

            // 1 kg/s, 1 % air by mass, at 2 bar
            FlowStream stream = new FlowStream(1.0,
                new Phase(PhaseType.GAS, 0.01, 2.4, 1.8e-5, 0.0, 2.0e5),
                new Phase(PhaseType.LIQUID, 0.99, 998.0, 1.0e-3, 0.072, 2.0e5));

            // For this stream the no-slip liquid fraction is about 0.1923, vm about 2.627 m/s and
            // Fr about 14.08, which gives INTERMITTENT.
            FlowRegimeEnum regime = PipeFlow.FlowRegimeOfBeggsAndBrill(stream, diameter, out volumeFractionL, out Fr, out vm);
            // The whole stream's mass flux, 1 / (pi 0.05^2 / 4) = 509.3 kg/m2s, with the liquid
            // viscosity gives Re = 509.3 * 0.05 / 1e-3, about 25465.
            double Re = SinglePhaseFlow.ReynoldsNumber(HTFSUtility.CalculateMassFlux(stream.MassFlowrate.Value, HTFSUtility.FlowArea(diameter)), diameter, stream.CombinedLiquidPhase.Viscosity.Value);

            Console.WriteLine("Beggs and Brill flow regime: {0}", regime);
            Console.WriteLine("Beggs and Brill void fraction: {0}", PipeFlow.VoidFractionOfBeggsAndBrill(stream, diameter, angle));
            Console.WriteLine("Beggs and Brill pressure gradient, Pa/m: {0}", PipeFlow.PressreGradientOfBeggsAndBrill(stream, diameter, angle, roughness));
            // The relative roughness is 4.5e-5 / 0.05 = 9e-4.
            Console.WriteLine("Fanning friction factor of the liquid (Re = {0}): {1}", Re, PipeFlow.FrictionFactorOfFanning(Re, roughness / diameter));
        }
    }
}
