using System.Runtime.InteropServices;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Identifiers for properties of the touch provider.
    /// </summary>
    [ComVisible(true)]
    public enum TouchProviderPropertyIds
    {
        /// <summary>
        /// Starts at 1 rather than 0.
        /// </summary>
        Enabled = 1,
    }
}
