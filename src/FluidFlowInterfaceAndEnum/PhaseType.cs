namespace BelneLia.Hydraulics.FluidFlowInterfaceAndEnum
{
    /// <summary>
    /// The type of a phase
    /// </summary>
    public enum PhaseType
    {
        /// <summary>
        /// A vapor phase
        /// </summary>
        VAPOR,

        /// <summary>
        /// A gas phase
        /// </summary>
        GAS,

        /// <summary>
        /// A liquid phase
        /// </summary>
        LIQUID
    }
}
