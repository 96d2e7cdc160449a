using System.Runtime.InteropServices;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UIAutomation
{
    /// <summary>
    /// Implemented by objects that expose a UI automation provider.
    /// </summary>
    [ComVisible(true)]
    public interface IProvideUIAutomation
    {
        /// <summary>
        /// Returns the UI automation provider.
        /// </summary>
        IRawElementProviderFragment UIAutomationProvider { get; }
    }
}
