using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UIAutomation
{
    /// <summary>
    /// Implemented by objects that can return the automation provider at a point.
    /// </summary>
    [ComVisible(true)]
    public interface IAutomationProviderFromPoint
    {
        /// <summary>
        /// Returns the automation provider at the specified client point.
        /// </summary>
        IRawElementProviderFragment AutomationProviderFromPoint(Point clientPoint);
    }
}
