using System.Runtime.InteropServices;

namespace Infragistics.Win.UIAutomation
{
    /// <summary>
    /// Implemented by objects that provide the context of an editor's owner.
    /// </summary>
    [ComVisible(true)]
    public interface IProvideEditorContext
    {
        /// <summary>
        /// Returns the owner context.
        /// </summary>
        object GetOwnerContext();
    }
}
