namespace BelneLia.Hydraulics.FluidFlowInterfaceAndEnum
{
    /// <summary>
    /// The flow regime of a pipe flow
    /// </summary>
    public enum FlowRegimeEnum
    {
        /// <summary>
        /// Liquid only
        /// </summary>
        SINGLE_PHASE_LIQUID,

        /// <summary>
        /// Gas only
        /// </summary>
        SINGLE_PHASE_GAS,

        /// <summary>
        /// Segregated flow of Beggs and Brill
        /// </summary>
        SEGREGATED,

        /// <summary>
        /// Transition between segregated and intermittent flow of Beggs and Brill
        /// </summary>
        TRANSITION,

        /// <summary>
        /// Intermittent flow of Beggs and Brill
        /// </summary>
        INTERMITTENT,

        /// <summary>
        /// Distributed (dispersed bubble) flow
        /// </summary>
        DISPERSEDBUBBLE,

        /// <summary>
        /// Stratified flow
        /// </summary>
        STRATIFIED,

        /// <summary>
        /// Stratified wavy flow
        /// </summary>
        STRATIFIEDWAVY,

        /// <summary>
        /// Annular flow
        /// </summary>
        ANNULAR,

        /// <summary>
        /// Slug flow
        /// </summary>
        SLUG,

        /// <summary>
        /// Churn flow
        /// </summary>
        CHURN,

        /// <summary>
        /// No flow pattern
        /// </summary>
        NOPATERN
    }
}
