using System.Runtime.InteropServices;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Identifies the sizes used for touch elements.
    /// </summary>
    [ComVisible(true)]
    public enum TouchElementSizes
    {
        /// <summary>
        /// Size categories used to size touch elements; values follow declaration order.
        /// </summary>
        Optimal,
        InfrequentUse,
        Minimum,
        ElementSpacing,
    }
}
