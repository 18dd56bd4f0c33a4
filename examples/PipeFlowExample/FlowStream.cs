using System;
using BelneLia.Hydraulics.PropertyUtilities;
using BelneLia.Hydraulics.FluidFlowInterfaceAndEnum;
namespace BelneLia.Hydraulics.PipeFlowExample
{
    /// <summary>
    /// A phase of given properties, SI units
    /// </summary>
    public class Phase : IPhase
    {
        /// <summary>
        /// A phase of the given type and properties
        /// </summary>
        public Phase(PhaseType phaseType, double massFraction, double density, double viscosity, double surfaceTension, double pressure)
        {
            PhaseType = phaseType;
            MassFraction = new RealValue { Value = massFraction };
            Density = new RealValue { Value = density };
            Viscosity = new RealValue { Value = viscosity };
            SurfaceTension = new RealValue { Value = surfaceTension };
            Pressure = new RealValue { Value = pressure };
        }

        public PhaseType PhaseType { get; }
        public RealValue Density { get; }
        public RealValue MassFraction { get; }
        public RealValue Viscosity { get; }
        public RealValue SurfaceTension { get; }
        public RealValue Pressure { get; }
    }

    /// <summary>
    /// A stream over the phases it is given; its liquid phase is the combined liquid phase
    /// </summary>
    public class FlowStream : IFlowStream
    {
        private readonly IPhase[] phases;

        /// <summary>
        /// A stream of the given mass flowrate over the given phases, phase 1 first
        /// </summary>
        public FlowStream(double massFlowrate, params IPhase[] phases)
        {
            MassFlowrate = new RealValue { Value = massFlowrate };
            this.phases = phases;
        }

        public int NumberOfPhases => phases.Length;
        public RealValue MassFlowrate { get; }
        /// <summary>
        /// Only the first LIQUID phase is returned, with the MassFraction it was given. Two liquid
        /// phases are not summed.
        /// </summary>
        public IPhase CombinedLiquidPhase => GetPhaseByType(PhaseType.LIQUID);

        public IPhase GetPhaseByID(int id)
        {
            // IDs count from 1, so id 1 is phases[0]. An id of 0 or above NumberOfPhases throws
            // IndexOutOfRangeException.
            return phases[id - 1];
        }

        public IPhase GetPhaseByType(PhaseType type)
        {
            // Array.Find returns the first match, or null where no phase has the type. VAPOR and
            // GAS are distinct, so asking for GAS never finds a VAPOR phase.
            return Array.Find(phases, p => p.PhaseType == type);
        }
    }
}
