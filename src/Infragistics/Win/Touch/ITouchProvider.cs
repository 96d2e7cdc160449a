using System.Runtime.InteropServices;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Implemented by a provider of touch metrics.
    /// </summary>
    [ComVisible(true)]
    public interface ITouchProvider
    {
        /// <summary>
        /// Indicates if touch metrics are enabled.
        /// </summary>
        bool TouchMetricsEnabled { get; }
    }
}
