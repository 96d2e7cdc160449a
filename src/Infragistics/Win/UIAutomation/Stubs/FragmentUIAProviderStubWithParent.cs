using System.Runtime.InteropServices;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UIAutomation.Stubs
{
    /// <summary>
    /// An IUnknown wrapper which takes a parent into account for navigation. 
    /// </summary>
    [ComVisible(true)]
    public abstract class FragmentUIAProviderStubWithParent : FragmentUIAProviderStub
    {
        /// <summary>
        /// May be null if null was passed in.
        /// </summary>
        private FragmentUIAProviderStub parentStub;

        protected FragmentUIAProviderStubWithParent(object context, FragmentUIAProviderStub parentStub)
            : base(context)
        {
            Initialize(parentStub);
        }

        /// <summary>
        /// Internal so that an existing stub can be given a different parent after it is built; the
        /// constructor calls it too.
        /// </summary>
        internal void Initialize(FragmentUIAProviderStub parentStub)
        {
            this.parentStub = parentStub;
        }

        /// <summary>
        /// Gets the <see cref="FragmentUIAProviderStub"/> which is the parent of the current element.
        /// </summary>
        protected internal override FragmentUIAProviderStub GetParentStub()
        {
            return this.parentStub;
        }

        /// <summary>
        /// Gets the the parent of this element. 
        /// </summary>
        public override IRawElementProviderFragment GetParent()
        {
            // Throws NullReferenceException when no parent was set. A root element should not use
            // this base; it cannot report a null parent.
            return this.parentStub.Provider;
        }
    }
}
