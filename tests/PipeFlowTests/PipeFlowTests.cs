using System;
using BelneLia.Hydraulics.PropertyUtilities;
using BelneLia.Hydraulics.FluidFlowInterfaceAndEnum;
using BelneLia.Hydraulics.PipeFlowExample;
using BelneLia.Hydraulics.PipeFlowMethodLib;
using Xunit;

namespace BelneLia.Hydraulics.PipeFlowTests
{
    // Expected numbers are worked from the published formulas, g = 9.80665 m/s2.
    public class PipeFlowTests
    {
        // w kg/s of air (2.4 kg/m3, 1.8e-5 Pa.s) and water (998 kg/m3, 1e-3 Pa.s, 0.072 N/m), x air by mass, at 2 bar
        private static FlowStream AirWater(double w, double x)
        {
            // The mass fractions are x and 1 - x, so they always sum to 1. Phase 1 is the gas.
            return new FlowStream(w,
                new Phase(PhaseType.GAS, x, 2.4, 1.8e-5, 0.0, 2.0e5),
                new Phase(PhaseType.LIQUID, 1.0 - x, 998.0, 1.0e-3, 0.072, 2.0e5));
        }

        private static FlowStream Water(double w)
        {
            // There is no GAS phase, so a lookup of the gas phase gives null.
            return new FlowStream(w, new Phase(PhaseType.LIQUID, 1.0, 998.0, 1.0e-3, 0.072, 2.0e5));
        }

        private static FlowStream Steam(double w)
        {
            // The one phase is VAPOR, not GAS, and there is no LIQUID phase, so
            // CombinedLiquidPhase is null.
            return new FlowStream(w, new Phase(PhaseType.VAPOR, 1.0, 1.1, 1.2e-5, 0.0, 2.0e5));
        }

        private static void Near(double expected, double actual)
        {
            // The tolerance is 1e-8 of the expected value, so an expected 0 demands an exact
            // match.
            Assert.Equal(expected, actual, Math.Abs(expected) * 1e-8);
        }

        [Fact]
        public void FrictionFactorOfFanningIsHaaland()
        {
            // 1 / (3.6 log10(6.9/1e5 + (1e-4/3.7)^1.11))^2
            Near(0.004566263254, PipeFlow.FrictionFactorOfFanning(1.0e5, 1.0e-4));
        }

        [Fact]
        public void FrictionFactorOfMoodyIsTurbulentTermAtHighReynoldsAndZeroAtRest()
        {
            // the turbulent term dominates at Re = 1e5: (1.73736 ln(1 / ((7/1e5)^0.9 + 0.27e-4)))^-2
            Near(0.004615663375, PipeFlow.FrictionFactorOfMoody(1.0e5, 1.0e-4));
            // At Re = 0 the expected factor is exactly 0.
            Assert.Equal(0.0, PipeFlow.FrictionFactorOfMoody(0.0, 1.0e-4));
        }

        [Fact]
        public void FrictionfactorOfChurchill()
        {
            // 2 ((8/Re)^12 + (A + B)^-1.5)^(1/12), A = (2.457 ln(1 / ((7/Re)^0.9 + 0.27e-4)))^16, B = (37530/Re)^16, Re = 1e5
            Near(0.004615656142, PipeFlow.FrictionfactorOfChurchill(1.0e5, 1.0e-4));
        }

        [Fact]
        public void KineticEnergyCorrections()
        {
            // 1 - 2 * 10 * 5 / 1e5 and 1 - 10^2 * 5 / 1e5
            Near(0.999, PipeFlow.DPaDzCorrection(2.0, 10.0, 5.0, 1.0e5));
            Near(0.995, PipeFlow.aDPDZcorrection(10.0, 5.0, 1.0e5));
        }

        [Fact]
        public void NoValueWhereKineticCorrectionOrBubbleVelocityCannotBeHad()
        {
            // 10 * 100 * 100 / 1e5 = 1 and 10^2 * 1000 / 1e5 = 1: no correction
            Assert.Equal(RealValue.FEMPTY, PipeFlow.DPaDzCorrection(10.0, 100.0, 100.0, 1.0e5));
            Assert.Equal(RealValue.FEMPTY, PipeFlow.aDPDZcorrection(10.0, 1000.0, 1.0e5));
            // no gas phase, or no pipe
            Assert.Equal(RealValue.FEMPTY, PipeFlow.GetWallisBubbleVelocity(Water(1.0), 0.05));
            Assert.Equal(RealValue.FEMPTY, PipeFlow.GetWallisBubbleVelocity(AirWater(1.0, 0.01), 0.0));
        }

        [Fact]
        public void VoidFactionOfHomogeneousFlow()
        {
            // 1 / (1 + (0.99 / 0.01) * 2.4 / 998)
            Near(0.8077047588, PipeFlow.VoidFactionOfHomogeneousFlow(AirWater(1.0, 0.01)));
            // a liquid alone holds no vapour, a vapour alone fills the pipe
            Assert.Equal(0.0, PipeFlow.VoidFactionOfHomogeneousFlow(Water(1.0)));
            // Steam's phase is VAPOR and the expected void is 1, so a vapour counts as the gas
            // side.
            Assert.Equal(1.0, PipeFlow.VoidFactionOfHomogeneousFlow(Steam(1.0)));
        }

        [Fact]
        public void VoidFactionOfHTFS()
        {
            // G = 1 / (pi 0.05^2 / 4) = 509.30; X = 99^0.9 (2.4/998)^0.5 (1e-3/1.8e-5)^0.1 = 4.5823;
            // Y = (2.4/998) (1e-3/1.8e-5)^0.2 = 0.0053706; C = 28 - 0.3 G^0.5 exp(-(log10 Y + 2.5)^2 / (2.4 - G 1e-4)) = 21.381;
            // 1 - (1 + C/X + 1/X^2)^-0.5
            Near(0.5816413471, PipeFlow.VoidFactionOfHTFS(AirWater(1.0, 0.01), 0.05, 0.0));
            // One-phase streams are asserted exactly, not within a tolerance.
            Assert.Equal(0.0, PipeFlow.VoidFactionOfHTFS(Water(1.0), 0.05, 0.0));
            Assert.Equal(1.0, PipeFlow.VoidFactionOfHTFS(Steam(1.0), 0.05, 0.0));
        }

        [Fact]
        public void FlowRegimeOfBeggsAndBrillSegregated()
        {
            // qL = 0.196/998, qG = 0.004/2.4; lambdaL = qL/(qL + qG); vm = (qL + qG)/(pi 0.1^2/4); Fr = vm^2/(g 0.1)
            // L2 = 0.000925 lambdaL^-2.468 = 0.23858 > Fr
            double volumeFractionL, Fr, vm;
            // The out values of each call overwrite those of the call before.
            Assert.Equal(FlowRegimeEnum.SEGREGATED, PipeFlow.FlowRegimeOfBeggsAndBrill(AirWater(0.2, 0.02), 0.1, out volumeFractionL, out Fr, out vm));
            Near(0.1054141269, volumeFractionL);
            Near(0.05737900191, Fr);
            Near(0.2372120969, vm);
            // A VAPOR-only stream is expected as SINGLE_PHASE_GAS.
            Assert.Equal(FlowRegimeEnum.SINGLE_PHASE_GAS, PipeFlow.FlowRegimeOfBeggsAndBrill(Steam(0.2), 0.1, out volumeFractionL, out Fr, out vm));
        }

        [Fact]
        public void FlowRegimeOfBeggsAndBrillTransitionAndIntermittent()
        {
            // 0.05 m, 1 % air: lambdaL = 0.19230, L1 = 316 lambdaL^0.302 = 192.06, L2 = 0.054114, L3 = 0.1 lambdaL^-1.452 = 1.0957;
            // 0.2 kg/s: vm = 0.52546, Fr = 0.56310 in [L2, L3]; 1 kg/s: vm = 2.6273, Fr = 14.077 in (L3, L1]
            double volumeFractionL, Fr, vm;
            // The two streams differ only in mass flowrate. Fr grows with vm squared, which moves
            // it past L3.
            Assert.Equal(FlowRegimeEnum.TRANSITION, PipeFlow.FlowRegimeOfBeggsAndBrill(AirWater(0.2, 0.01), 0.05, out volumeFractionL, out Fr, out vm));
            Assert.Equal(FlowRegimeEnum.INTERMITTENT, PipeFlow.FlowRegimeOfBeggsAndBrill(AirWater(1.0, 0.01), 0.05, out volumeFractionL, out Fr, out vm));
        }

        [Fact]
        public void VoidFractionOfBeggsAndBrillTransitionAndIntermittent()
        {
            // the transition stream above, horizontal: A = (L3 - Fr) / (L3 - L2) = 0.51132;
            // segregated HL = 0.98 lambdaL^0.4846 / Fr^0.0868 = 0.46333, intermittent HL = 0.845 lambdaL^0.5351 / Fr^0.0173 = 0.35320;
            // void = 1 - (A 0.46333 + (1 - A) 0.35320)
            Near(0.5904889458, PipeFlow.VoidFractionOfBeggsAndBrill(AirWater(0.2, 0.01), 0.05, 0.0));
            // the intermittent stream above, horizontal: void = 1 - 0.845 lambdaL^0.5351 / Fr^0.0173
            Near(0.6659289468, PipeFlow.VoidFractionOfBeggsAndBrill(AirWater(1.0, 0.01), 0.05, 0.0));
        }

        [Fact]
        public void VoidFractionOfBeggsAndBrillSegregatedUphill()
        {
            // the stream above at 10 degrees: HL0 = 0.98 lambdaL^0.4846 / Fr^0.0868 = 0.42215;
            // Nlv = vsl (998 / (g 0.072))^0.25 = 0.15332; C = (1 - lambdaL) ln(0.011 lambdaL^-3.768 Nlv^3.539 Fr^-1.614) = 1.7392;
            // HL = 0.924 HL0 (1 + C (sin 18deg - 0.333 sin^3 18deg)) = 0.59304; void = 1 - HL
            Near(0.4069640914, PipeFlow.VoidFractionOfBeggsAndBrill(AirWater(0.2, 0.02), 0.1, 10.0));
            // a vapour alone fills the pipe
            Assert.Equal(1.0, PipeFlow.VoidFractionOfBeggsAndBrill(Steam(0.2), 0.1, 10.0));
        }

        [Fact]
        public void PressreGradientOfBeggsAndBrillDistributedUphill()
        {
            // 8 kg/s, 0.1 % air, 0.05 m, 10 degrees: lambdaL = 0.70609, vm = 5.7761, Fr = 68.042 > L4 = 5.2161: distributed;
            // HL = max(0.924 * 1.065 lambdaL^0.5824 / Fr^0.0609, lambdaL) = lambdaL; Y = 1/lambdaL; S = 0.36645 (ln Y form);
            // rhoN = rhoS = 705.38; Re = rhoN vm d / muN = 286370; fn (Moody) = 0.0050908; Ek = vm vsg rhoN / 2e5 = 0.034584;
            // -(2 fn e^S rhoN vm^2 / d + rhoS g sin 10deg) / (1 - Ek)
            Near(-8405.238383, PipeFlow.PressreGradientOfBeggsAndBrill(AirWater(8.0, 0.001), 0.05, 10.0, 4.5e-5));
        }

        [Fact]
        public void PressreGradientOfBeggsAndBrillOfOnePhaseStreamFails()
        {
            // Water has no GAS phase. The call must fail with exactly this message, wrapping a
            // NullReferenceException.
            Exception e = Assert.Throws<Exception>(() => PipeFlow.PressreGradientOfBeggsAndBrill(Water(1.0), 0.05, 0.0, 4.5e-5));
            Assert.Equal("The method PressureGradientOfBeggsAndBrill failed.", e.Message);
            Assert.IsType<NullReferenceException>(e.InnerException);
        }

        [Fact]
        public void PressreGradientOfSinglePhaseFlow()
        {
            // G = 509.30, Re = G 0.05 / 1e-3 = 25465, Churchill f = 0.0066649; -(2 f G^2 / (998 0.05) + 998 g sin 30deg)
            Near(-4962.807426, PipeFlow.PressreGradientOfSinglePhaseFlow(Water(1.0), 0.05, 30.0, 4.5e-5));
        }

        [Fact]
        public void FrictionPressureGradientOfSinglePhaseFlow()
        {
            // as above with the Moody f = 0.0066649: -2 f G^2 / (998 0.05)
            Near(-69.28918436, PipeFlow.FrictionPressureGradientOfSinglePhaseFlow(Water(1.0), 0.05, 4.5e-5));
        }

        [Fact]
        public void GetSupVelocities()
        {
            // G = 509.30: vsg = G 0.01 / 2.4, vsl = G 0.99 / 998
            double vsg = 0, vsl = 0, vm = 0;
            // The ref values start at 0 and are overwritten.
            PipeFlow.GetSupVelocities(AirWater(1.0, 0.01), 0.05, ref vsg, ref vsl, ref vm);
            Near(2.122065908, vsg);
            Near(0.5052132863, vsl);
            // vm = vsg + vsl = 2.1221 + 0.5052 = 2.6273.
            Near(2.627279194, vm);
        }

        [Fact]
        public void GetWallisBubbleVelocity()
        {
            // air-water, 0.05 m: Nf = (g 998 995.6 0.05^3)^0.5 / 1e-3 = 34900 >= 250, k = 10; Eo = g 0.05^2 995.6 / 0.072 = 339;
            // 0.345 (1 - e^(-0.029 Nf)) (1 - e^((3.37 - Eo) / k)) (g 0.05 995.6 / 998)^0.5
            Near(0.2412912695, PipeFlow.GetWallisBubbleVelocity(AirWater(1.0, 0.01), 0.05));
            // air (1.2 kg/m3) in a liquid of 1260 kg/m3, 1 Pa.s, 0.063 N/m, 0.01 m: Nf = (g 1260 1258.8 0.01^3)^0.5 / 1 = 3.9439 <= 18, k = 25;
            // Eo = g 0.01^2 1258.8 / 0.063 = 19.595; 0.345 (1 - e^(-0.029 Nf)) (1 - e^((3.37 - Eo) / 25)) (g 0.01 1258.8 / 1260)^0.5
            FlowStream viscous = new FlowStream(0.01,
                new Phase(PhaseType.GAS, 0.01, 1.2, 1.8e-5, 0.0, 1.0e5),
                new Phase(PhaseType.LIQUID, 0.99, 1260.0, 1.0, 0.063, 1.0e5));
            // This case takes the Nf <= 18 branch with k = 25; the air-water case above takes Nf
            // >= 250 with k = 10.
            Near(0.005571854015, PipeFlow.GetWallisBubbleVelocity(viscous, 0.01));
        }
    }
}
