namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>
    /// Interface used by sub object owner to communicate with control
    /// </summary>
    internal interface ISubObjectOwner
    {
        /// <summary>
        /// Gets the owning control
        /// </summary>
        UltraNavigationBar Control { get; }
        /// <summary>
        /// Marks the location text button metrics as needing recalculation.
        /// </summary>
        void DirtyLocationTextButtonMetrics();
    }
}
