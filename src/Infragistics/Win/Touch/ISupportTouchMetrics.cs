using System.Runtime.InteropServices;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Implemented by objects that respond to changes of the touch providers.
    /// </summary>
    [ComVisible(true)]
    public interface ISupportTouchMetrics
    {
        /// <summary>
        /// Invoked when a touch provider has been registered or unregistered.
        /// </summary>
        void OnTouchProviderRegistrationChanged(ITouchProvider touchProvider, int touchProviderListVersion);

        /// <summary>
        /// Invoked when the state of a touch provider has changed.
        /// </summary>
        void OnTouchProviderStateChange(bool invalidate);
    }
}
