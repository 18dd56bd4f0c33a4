using BelneLia.Hydraulics.PropertyUtilities;
namespace BelneLia.Hydraulics.FluidFlowInterfaceAndEnum
{
    /// <summary>
    /// One phase of a flow stream
    /// </summary>
    public interface IPhase
    {
        /// <summary>
        /// The type of the phase
        /// </summary>
        PhaseType PhaseType { get; }

        /// <summary>
        /// Density, kg/m3
        /// </summary>
        RealValue Density { get; }

        /// <summary>
        /// The phase's share of the stream's mass flowrate
        /// </summary>
        RealValue MassFraction { get; }

        /// <summary>
        /// Dynamic viscosity, Pa.s
        /// </summary>
        RealValue Viscosity { get; }

        /// <summary>
        /// Surface tension, N/m
        /// </summary>
        RealValue SurfaceTension { get; }

        /// <summary>
        /// Pressure, Pa
        /// </summary>
        RealValue Pressure { get; }
    }
}
