/*
 * Describes an item's state flags, role, texts and default action so accessibility code can query
 * any implementer the same way; the role type comes from Windows Forms.
 */
using System.Windows.Forms;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    internal interface IAccessibleEntity
    {
        bool Focused { get; }
        bool Visible { get; }
        bool Expanded { get; }
        bool Collapsed { get; }
        bool Pressed { get; }
        bool HotTracked { get; }
        AccessibleRole AccessibleRole { get; }
        string Name { get; }
        string DisplayName { get; }
        string Description { get; }
        string DefaultAction { get; }
        void DoDefaultAction();
    }
}
