using BelneLia.Hydraulics.PropertyUtilities;
namespace BelneLia.Hydraulics.FluidFlowInterfaceAndEnum
{
    /// <summary>
    /// A flow stream, handed in by the caller of the pipe flow calculations
    /// </summary>
    public interface IFlowStream
    {
        /// <summary>
        /// The number of phases
        /// </summary>
        int NumberOfPhases { get; }

        /// <summary>
        /// Mass flowrate, kg/s
        /// </summary>
        RealValue MassFlowrate { get; }

        /// <summary>
        /// All the liquid of the stream as one phase; its MassFraction is the liquid's share of the stream's mass.
        /// Null where the stream has no liquid.
        /// </summary>
        IPhase CombinedLiquidPhase { get; }

        /// <summary>
        /// The phase by its ID, counted from 1 (phase 1 is the only phase of a one-phase stream)
        /// </summary>
        /// <param name="id">The ID of the phase, from 1 to NumberOfPhases</param>
        /// <returns>The phase</returns>
        IPhase GetPhaseByID(int id);

        /// <summary>
        /// The phase by its type
        /// </summary>
        /// <param name="type">The type of the phase</param>
        /// <returns>The phase, or null where the stream has no phase of that type</returns>
        IPhase GetPhaseByType(PhaseType type);
    }
}
